namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System.Xml.Linq;
	using System.Windows;

	using System.Windows.Controls;

	/// <summary>
	/// Представляет базовый элемент диаграммы
	/// </summary>
	public abstract class ChartObjectBase
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartObjectBase"/> 
		/// </summary>
		/// <param name="frameworkElement">Элемент диаграммы</param>
		/// <param name="nodeElement">XML представление элемента</param>
		public ChartObjectBase(FrameworkElement frameworkElement, XElement nodeElement)
		{
			// The wrapped element and its XML node are fixed here; subclasses only set Bounds,
			// which stays an empty default Rect when the element is not of the type they expect.
			FrameworkElement = frameworkElement;
			NodeElement = nodeElement;
		}

		/// <summary>
		/// Возвращает текущий элемент диаграммы
		/// </summary>
		public FrameworkElement FrameworkElement { get; private set; }

		/// <summary>
		/// Возвращает XML представлений данного элемента
		/// </summary>
		public XElement NodeElement { get; private set; }

		/// <summary>
		/// Возвращает и задает размеры и координаты элемента
		/// </summary>
		public Rect Bounds { get; protected set; }
	}
}
