/*
 * Represents one legend entry tied to the series it stands for, and sizes its Bounds from its
 * Canvas visual at construction.
 */
namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using Dorlalix.P5.Silverlight.Controls.Animations;

    using System.Xml.Linq;

    /// <summary>
    /// Содержит параметры элемента легенды графика.
    /// </summary>
    public class ChartLegendItem : ChartObjectBase
    {
        #region Properties

        /// <summary>
        /// Серия, которой принадлежит элемент легенды.
        /// </summary>
        public ChartSerie Serie { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="frameworkElement"><see cref="FrameworkElement"/></param>
        /// <param name="nodeElement">Элемент в XML</param>
        /// <param name="serie">Серия графика</param>
        public ChartLegendItem(FrameworkElement frameworkElement, XElement nodeElement, ChartSerie serie)
            : base(frameworkElement, nodeElement)
        {
            // The series is stored as given; a null value is not rejected here.
            Serie = serie;
            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Настройка элемента.
        /// </summary>
        private void Init()
        {
            // For an element that is not a Canvas, Bounds is left untouched.
            if (FrameworkElement is Canvas)
            {
                var canvas = (Canvas)FrameworkElement;
                // Bounds sits at 0,0 in the item's own space, and each side is Max(actual,
                // declared) with NaN as 0: ActualWidth 0 before layout with Width 80 gives 80,
                // while a measured ActualWidth of 95 overrides a declared 80.
                Bounds = new Rect(0, 0, Math.Max(double.IsNaN(canvas.ActualWidth) ? 0 : canvas.ActualWidth, double.IsNaN(canvas.Width) ? 0 : canvas.Width),
                    Math.Max(double.IsNaN(canvas.ActualHeight) ? 0 : canvas.ActualHeight, double.IsNaN(canvas.Height) ? 0 : canvas.Height));
            }
        }

        #endregion
    }
}
