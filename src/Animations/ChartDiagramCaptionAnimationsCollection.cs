namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Представляет анимации заголовка диаграммы.
	/// </summary>
	public class ChartDiagramCaptionAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region ChartDiagramCaptionAnimationsCollection constants

		/// <summary>
		/// Значение для XML_DIAGRAM_CAPTION.
		/// </summary>
		private const string XML_DIAGRAM_CAPTION = "CaptionAnimation";

		#endregion

		/// <summary>
		/// Инциализирует новый экземпляр <see cref="ChartDiagramCaptionAnimationsCollection"/>.
		/// </summary>
		public ChartDiagramCaptionAnimationsCollection()
		{
		}

		/// <summary>
		/// Инциализирует новый экземпляр <see cref="ChartDiagramCaptionAnimationsCollection"/>.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		public ChartDiagramCaptionAnimationsCollection(XmlReader reader)
		{
			Initialize(reader);
		}

		/// <summary>
		/// Задает тип анимации.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <returns>Анимация подписи диаграмме.</returns>
		protected override ChartAnimationBase CreateAnimation(XmlReader reader)
		{
			// Matching is by "CaptionAnimation", the same tag the axis caption collection uses.
			// Which collection gets a given node depends on where its reader is placed.
			return new ChartDiagramCaptionAnimation(reader);
		}

		/// <summary>
		/// Возвращает элемент.
		/// </summary>
		protected override string ElementName
		{
			get { return XML_DIAGRAM_CAPTION.ToLower(); }
		}
	}
}
