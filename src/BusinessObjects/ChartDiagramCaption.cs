/*
 * Wraps a diagram caption's visual and XML node; when the visual is a Canvas, it sets Bounds to a
 * rectangle at 0,0 sized from that canvas.
 */
namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Xml.Linq;

    /// <summary>
    /// Содержит параметры заголовка диаграммы.
    /// </summary>
    public class ChartDiagramCaption : ChartObjectBase
    {
        #region Methods

        /// <summary>
        /// Инициализация.
        /// </summary>
        private void Init()
        {
            // Only a Canvas is measured; for any other element Bounds is not assigned here.
            if (FrameworkElement is Canvas)
            {
                var canvas = (Canvas) FrameworkElement;
                // Each dimension is the larger of the laid-out and declared size, with NaN counted
                // as 0: Width NaN and ActualWidth 120 gives 120.
                Bounds = new Rect(0, 0, Math.Max(double.IsNaN(canvas.ActualWidth) ? 0 : canvas.ActualWidth, double.IsNaN(canvas.Width) ? 0 : canvas.Width),
                    Math.Max(double.IsNaN(canvas.ActualHeight) ? 0 : canvas.ActualHeight, double.IsNaN(canvas.Height) ? 0 : canvas.Height));
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="frameworkElement"><see cref="FrameworkElement"/></param>
        /// <param name="element">Элемент в XML</param>
        public ChartDiagramCaption(FrameworkElement frameworkElement, XElement element)
            : base(frameworkElement, element)
        {
            Init();
        }

        #endregion
    }
}
