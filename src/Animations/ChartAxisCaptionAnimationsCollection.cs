namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Представляет тип анимации для подписи оси.
	/// </summary>
	public class ChartAxisCaptionAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region ChartAxisCaptionAnimationsCollection constants

		/// <summary>
		/// Значение для XML_AXIS_CAPTION.
		/// </summary>
		private const string XML_AXIS_CAPTION = "CaptionAnimation";

		#endregion

		/// <summary>
		/// Возвращает и задает ось.
		/// </summary>
		public ChartAxis Axis { get; private set; }

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAxisCaptionAnimationsCollection"/>.
		/// </summary>
		/// <param name="axis">Ось диаграммы.</param>
		/// <param name="reader">Считывает данные из xml.</param>
		public ChartAxisCaptionAnimationsCollection(ChartAxis axis, XmlReader reader)
		{
			// Axis must be set before Initialize, because CreateAnimation reads Axis.AxisType for
			// every matched element.
			Axis = axis;
			this.Initialize(reader);
		}
		
		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAxisCaptionAnimationsCollection"/>.
		/// </summary>
		/// <param name="axis">Название оси.</param>
		public ChartAxisCaptionAnimationsCollection(ChartAxis axis)
		{
			Axis = axis;
		}

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAxisCaptionAnimationsCollection"/>.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected override void Initialize(XmlReader reader)
		{
			base.Initialize(reader);
		}

		/// <summary>
		/// Задает тип анимации.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <returns>Элемент анимации.</returns>
		protected override ChartAnimationBase CreateAnimation(XmlReader reader)
		{
			// Axis is dereferenced here, so a null axis fails on the first CaptionAnimation
			// element.
			return new ChartAxisCaptionAnimation(Axis.AxisType, reader);
		}

		/// <summary>
		/// Возвращает элемент.
		/// </summary>
		protected override string ElementName
		{
			// The base class compares names without regard to case, so lowering the name here
			// changes nothing in matching.
			get { return XML_AXIS_CAPTION.ToLower(); }
		}
	}
}
