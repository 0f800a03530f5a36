namespace Dorlalix.P5.Silverlight.Controls
{
	using System;
	using System.Xml;

	/// <summary>
	/// Представляет базовый тип для типа <see cref="ChartAnimationBase"/>.
	/// </summary>
	public abstract class ChartAnimationBase
	{
		#region ChartAnimationBase constants

		/// <summary>
		/// Значение переменной BeginTime.
		/// </summary>
		private const string XML_ATTRIBUTE_BEGINTIME = "BeginTime";
		/// <summary>
		/// Значение переменной Duration.
		/// </summary>
		private const string XML_ATTRIBUTE_DURATION = "Duration";
		/// <summary>
		/// Значение переменной AnimationType.
		/// </summary>
		private const string XML_ATTRIBUTE_TYPE = "Type";

		#endregion

		#region ChartAnimationBase base methods

		/// <summary>
		/// Применяет анимацию.
		/// </summary>
		/// <param name="manager">Management for chart animations.</param>
		protected abstract void ApplyAnimation(ChartHolder.ChartEffectManager manager);

		#endregion

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAnimationBase"/>.
		/// </summary>
		public ChartAnimationBase()
		{
			// These defaults apply when no XML is read, or when the attributes are missing or do
			// not parse: no delay, 1500 ms, fading in.
			BeginTime = 0;
			Duration = 1500;
			AnimationType = ChartEffectAnimation.OpacityIncreasing;
		}

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAnimationBase"/>.
		/// </summary>
		/// <param name="beginTime">Время задержки перед началом анимации.</param>
		/// <param name="duration">Длительность анимации.</param>
		/// <param name="animationType">Тип анимации.</param>
		public ChartAnimationBase(int beginTime, int duration, ChartEffectAnimation animationType)
		{
			BeginTime = beginTime;
			Duration = duration;
			AnimationType = animationType;
		}

		/// <summary>
		/// Читает параметры анимации из xml.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected virtual void Read(XmlReader reader)
		{
			// With no attributes every value keeps what the constructor set.
			if (!reader.HasAttributes)
				return;

			string strVal = reader.GetAttribute(XML_ATTRIBUTE_BEGINTIME);
			int beginTime = -1;
			// A value that does not parse leaves the previous BeginTime; a negative one is clamped
			// to 0.
			if (!string.IsNullOrEmpty(strVal) && int.TryParse(strVal, out beginTime))
				BeginTime = beginTime < 0 ? 0 : beginTime;

			strVal = reader.GetAttribute(XML_ATTRIBUTE_DURATION);
			int duration = -1;
			// Like BeginTime, a bad value keeps the old Duration and a negative one becomes 0, so
			// "-200" gives 0.
			if (!string.IsNullOrEmpty(strVal) && int.TryParse(strVal, out duration))
				Duration = duration < 0 ? 0 : duration;
			
			strVal = reader.GetAttribute(XML_ATTRIBUTE_TYPE);
			if (!string.IsNullOrEmpty(strVal))
				try
				{
					// The enum name is matched without regard to case. An unknown name falls back
					// to OpacityIncreasing instead of keeping an earlier value.
					AnimationType = (ChartEffectAnimation)Enum.Parse(typeof(ChartEffectAnimation), strVal, true);
				}
				catch (ArgumentException)
				{
					AnimationType = ChartEffectAnimation.OpacityIncreasing;
				}
		}

		#region Invoking

		/// <summary>
		/// Применяет анимацию.
		/// </summary>
		/// <param name="manager">Класс по управлению анимацией.</param>
		public void Apply(ChartHolder.ChartEffectManager manager)
		{ 
			try
			{
				this.ApplyAnimation(manager); 
			}
			catch
			{
				// Exceptions from ApplyAnimation reach the caller unchanged.
				throw;
			}
		}

		#endregion

		/// <summary>
		/// Возвращает и задает время задержки перед началом анимации.
		/// </summary>
		public int BeginTime { get; set; }

		/// <summary>
		/// Возвращает и задает длительность анимации.
		/// </summary>
		public int Duration { get; set; }

		/// <summary>
		/// Возвращает и задает тип анимации.
		/// </summary>
		public ChartEffectAnimation AnimationType { get; set; }
	}
}
