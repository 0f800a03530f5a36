namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    using System.Windows;
    using System.Windows.Shapes;
    using System.Xml.Linq;

    /// <summary>
    /// Представляет метку оси, выводимой на диаграмме.
    /// </summary>
    public class ChartAxisLabel : ChartObjectBase
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="frameworkElement">Графический элемент.</param>
        /// <param name="nodeElement">Элемент конфигурации.</param>
        public ChartAxisLabel(FrameworkElement frameworkElement, XElement nodeElement)
            : base(frameworkElement, nodeElement)
        {
            // Only a Path has its bounds taken from its geometry; other elements keep the bounds
            // from the base class.
            if (frameworkElement is Path)
            {
                Path path = frameworkElement as Path;
                // Geometry bounds leave out the stroke, so a thick outline can reach past this
                // rectangle.
                Bounds = path.Data.Bounds;
            }
        }
    }
}
