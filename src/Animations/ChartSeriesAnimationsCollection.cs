namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Xml;
	using System.Linq;
	using BusinessObjects;

	/// <summary>
	/// Представляет тип данных, содержащий анимации рядов.
	/// </summary>
	public class ChartSeriesAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region ChartSeriesAnimationsCollection constants

		/// <summary>
		/// Имя элемента анимации ряда.
		/// </summary>
		private const string XML_SERIES_ANIMATION	= "SeriesAnimation";
		/// <summary>
		/// Значение для XML_SERIES_TYPE.
		/// </summary>
		private const string XML_SERIES_TYPE		= "For";
		/// <summary>
		/// Значение для XML_SERIES_APPLY.
		/// </summary>
		private const string XML_SERIES_APPLY		= "Apply";

		#endregion ChartSeriesAnimationsCollection constants

		/// <summary>
		/// Возвращает индекс анимации ряда.
		/// </summary>
		public int Index { get; private set; }

		/// <summary>
		/// Возвращает и задает тип анимации.
		/// </summary>
		public ChartEffectSeriesAnimationApply? ApplyType { get; set; }

		/// <summary>
		/// Инциализирует новый экземпляр класса <see cref="ChartSeriesAnimationsCollection"/>
		/// </summary>
		/// <param name="index">Индекс ряда.</param>
		public ChartSeriesAnimationsCollection(int index)
		{
			Index = index;
		}

		/// <summary>
		/// Инциализирует новый экземпляр класса <see cref="ChartSeriesAnimationsCollection"/>
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <param name="index">Индекс ряда.</param>
		public ChartSeriesAnimationsCollection(XmlReader reader, int index)
		{
			Index = index;
			// A missing or unknown Apply value falls back to EachSeries.
			string strVal = reader.GetAttribute(XML_SERIES_APPLY);
			if(!string.IsNullOrEmpty(strVal))
				try
				{
					ApplyType = (ChartEffectSeriesAnimationApply)Enum.Parse(typeof(ChartEffectSeriesAnimationApply), strVal, true);
				}
				catch (ArgumentException)
				{
					ApplyType = ChartEffectSeriesAnimationApply.EachSeries;
				}
			else
				ApplyType = ChartEffectSeriesAnimationApply.EachSeries;

			// Initialize reads the Apply attribute again and sets ApplyType to the same value, so
			// the first read only matters if Initialize changes.
			this.Initialize(reader);
		}

		/// <summary>
		/// Инциализирует коллекцию анимации ряда.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected override void Initialize(XmlReader reader)
		{
			// The reader must still be on the collection's own element so that this attribute
			// belongs to it.
			string strVal = reader.GetAttribute(XML_SERIES_APPLY);
			if(!string.IsNullOrEmpty(strVal))
				try
				{
					ApplyType = (ChartEffectSeriesAnimationApply)Enum.Parse(typeof(ChartEffectSeriesAnimationApply), strVal, true);
				}
				catch (ArgumentException)
				{
					ApplyType = ChartEffectSeriesAnimationApply.EachSeries;
				}
			else
				ApplyType = ChartEffectSeriesAnimationApply.EachSeries;

			base.Initialize(reader);
		}

		/// <summary>
		/// Создает анимацию.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <returns>Анимация ряда.</returns>
		protected override ChartAnimationBase CreateAnimation(XmlReader reader)
		{
			// Every child animation carries the series index of this collection.
			return new ChartSeriesAnimation(reader, this.Index);
		}

		/// <summary>
		/// Возвращает элемент.
		/// </summary>
		protected override string ElementName
		{
			// This name is not lowered, but the base class matches without regard to case.
			get { return XML_SERIES_ANIMATION; }
		}
	}
}
