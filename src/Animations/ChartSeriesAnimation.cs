namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Представляет класс, управляющий анимацией рядов.
	/// </summary>
	public class ChartSeriesAnimation : ChartAnimationBase
	{
		#region ChartSeriesAnimation constants

		/// <summary>
		/// Значение для XML_SERIES_APPLY.
		/// </summary>
		private const string XML_ATTRIBUTE_APPLY = "Apply";

		#endregion

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartSeriesAnimation"/>.
		/// </summary>
		public ChartSeriesAnimation()
		{
			// Index -1 marks an animation that is not tied to a series.
			AnimationType = ChartEffectAnimation.OpacityIncreasing;
			Index = -1;
		}

		/// <summary>
		/// Инциализация экземпляра класса <see cref="ChartSeriesAnimation"/>.
		/// </summary>
		/// <param name="animationType">Тип анимации.</param>
		/// <param name="index">Индекс ряда.</param>
		/// <param name="beginTime">Время задержки перед началом анимации.</param>
		/// <param name="duration">Длительность анимации.</param>
		public ChartSeriesAnimation(ChartEffectAnimation animationType, int index, int beginTime, int duration)
			: base(beginTime, duration, animationType)
		{ 
			Index = index;
		}

		/// <summary>
		/// Инциализация экземпляра класса <see cref="ChartSeriesAnimation"/>.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <param name="index">Индекс ряда.</param>
		public ChartSeriesAnimation(XmlReader reader, int index)
		{
			// Index is set after Read, so it is not yet known while the attributes are being
			// parsed.
			Read(reader);
			Index = index;
		}

		/// <summary>
		/// Читает параметры анимации рядов из xml.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected override void Read(XmlReader reader)
		{
			// This repeats the check in the base class; with no attributes the constructor's
			// defaults are kept.
			if (!reader.HasAttributes)
				return;

			base.Read(reader);
		}

		/// <summary>
		/// Применияет анимацию рядов.
		/// </summary>
		/// <param name="manager">Управляет анимацией класс.</param>
		protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
		{
			manager.AddSeriesAnimation(AnimationType, Index, BeginTime, Duration);
		}

		/// <summary>
		/// Возвращает индекс анимации рядов.
		/// </summary>
		public int Index { get; private set; }
	}
}
