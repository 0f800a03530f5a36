/*
 * Builds a client-side chart series from a template element and its XML node. For a panel it
 * derives the series bounds by uniting stroke-widened boxes around every Path and Line among the
 * panel's children. It then clips the element to those bounds if no clip exists. Assigning Markers
 * later widens the bounds to cover the markers and clips the marker element to the widened bounds.
 */
namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    using Dorlalix.P5.Silverlight.Controls.ChartHolder;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Xml.Linq;

    /// <summary>
    /// Представление серии на строне клиена 
    /// </summary>
    public class ChartSerie : ChartObjectBase
    {
        /// <summary>
        /// Маркеры данных, выводимые для серии.
        /// </summary>
        ChartSerieMarkers m_Markers;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="frameworkElement">Элемент шаблона по которому получается серия.</param>
        /// <param name="nodeElement">Element элемент, вернувшийся с сервера.</param>
        /// <param name="index">Индекс.</param>
        public ChartSerie(FrameworkElement frameworkElement, XElement nodeElement, int index)
            : base(frameworkElement, nodeElement)
        {
            // The index and the label collection are set before the bounds are computed.
            Index = index;
            Labels = new ChartSerieLabelsCollection(this);

            if (frameworkElement is Panel)
            {
                Panel panel = frameworkElement as Panel;
                List<FrameworkElement> allChildren = panel.GetAllChildren();
                // Paths and lines are measured differently: paths by their geometry bounds, lines
                // by their endpoints.
                List<Path> paths = allChildren.Where(x => x is Path).Cast<Path>().ToList();
                List<Line> lines = allChildren.Where(x => x is Line).Cast<Line>().ToList();

                // Starting from Rect.Empty lets the first shape found define the initial
                // rectangle.
                Rect elementRect = Rect.Empty;
                foreach (var path in paths)
                {
                    if (elementRect.IsEmpty)
                    {
                        // The geometry box is widened by the full stroke thickness on every side:
                        // bounds (0,0,100,50) with stroke 2 give (-2,-2,104,54).
                        elementRect = new Rect(path.Data.Bounds.Left - path.StrokeThickness, path.Data.Bounds.Top - path.StrokeThickness, path.Data.Bounds.Width + (path.StrokeThickness * 2), path.Data.Bounds.Height + (path.StrokeThickness * 2));
                    }
                    else
                    {
                        Rect pathRect = new Rect(path.Data.Bounds.Left - path.StrokeThickness, path.Data.Bounds.Top - path.StrokeThickness, path.Data.Bounds.Width + (path.StrokeThickness * 2), path.Data.Bounds.Height + (path.StrokeThickness * 2));
                        // Rect is a struct, so Union updates the local elementRect in place.
                        elementRect.Union(pathRect);
                    }
                }

                foreach (var line in lines)
                {
                    if (elementRect.IsEmpty)
                    {
                        // The box is built from the endpoints in either order, so width and height
                        // never go negative.
                        double lineX = 0.0;
                        double lineY = 0.0;
                        double lineWidth = 0.0;
                        double lineHeight = 0.0;
                        // X1=30, X2=10 and stroke 1 give x=9 and width=22.
                        if (line.X1 <= line.X2)
                        {
                            lineX = line.X1 - line.StrokeThickness;
                            lineWidth = (line.X2 - line.X1) + (2 * line.StrokeThickness);
                        }
                        else
                        {
                            lineX = line.X2 - line.StrokeThickness;
                            lineWidth = (line.X1 - line.X2) + (2 * line.StrokeThickness);
                        }
                        // Y works like X: Y1=5, Y2=25 and stroke 2 give y=3 and height=24.
                        if (line.Y1 <= line.Y2)
                        {
                            lineY = line.Y1 - line.StrokeThickness;
                            lineHeight = line.Y2 - line.Y1 + (2 * line.StrokeThickness);
                        }
                        else
                        {
                            lineY = line.Y2 - line.StrokeThickness;
                            lineHeight = line.Y1 - line.Y2 + (2 * line.StrokeThickness);
                        }
                        elementRect = new Rect(lineX, lineY, lineWidth, lineHeight);
                    }
                    else
                    {
                        // This is the same endpoint box as above, but it is united with the
                        // rectangle built so far.
                        double lineX = 0.0;
                        double lineY = 0.0;
                        double lineWidth = 0.0;
                        double lineHeight = 0.0;
                        if (line.X1 <= line.X2)
                        {
                            lineX = line.X1 - line.StrokeThickness;
                            lineWidth = (line.X2 - line.X1) + (2 * line.StrokeThickness);
                        }
                        else
                        {
                            lineX = line.X2 - line.StrokeThickness;
                            lineWidth = (line.X1 - line.X2) + (2 * line.StrokeThickness);
                        }
                        if (line.Y1 <= line.Y2)
                        {
                            lineY = line.Y1 - line.StrokeThickness;
                            lineHeight = line.Y2 - line.Y1 + (2 * line.StrokeThickness);
                        }
                        else
                        {
                            lineY = line.Y2 - line.StrokeThickness;
                            lineHeight = line.Y1 - line.Y2 + (2 * line.StrokeThickness);
                        }
                        Rect lineRect = new Rect(lineX, lineY, lineWidth, lineHeight);
                        elementRect.Union(lineRect);
                    }
                }
                // For a panel with no Path or Line children, Bounds becomes Rect.Empty.
                Bounds = elementRect;
            }
            if (!Bounds.IsEmpty)
            {
                // An existing clip is kept. A clip is added only when none is set.
                if (frameworkElement.Clip == null)
                {
                    frameworkElement.Clip = new RectangleGeometry
                    {
                        Rect = new Rect(Bounds.Left, Bounds.Top, Bounds.Width, Bounds.Height)
                    };
                }
            }
        }

        /// <summary>
        /// Индекс серии.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Координата нуля.
        /// </summary>
        public double? ZeroCordinate { get; set; }

        /// <summary>
        /// Элемент легенды, соответствующий данной серии..
        /// </summary>
        public ChartLegendItem Legend { get; set; }

        /// <summary>
        /// Устанавливает тип серии
        /// </summary>
        public SeriesChartType? SerieType { get; set; }

        /// <summary>
        /// Маркеры серии.
        /// </summary>
        public ChartSerieMarkers Markers
        {
            get
            {
                return m_Markers;
            }
            set
            {
                m_Markers = value;

                // The first markers assigned to a series with empty bounds take the markers'
                // bounds outright.
                if (this.Bounds == Rect.Empty)
                {
                    // Assigning null markers throws here or at the Union below, because
                    // m_Markers.Bounds is read.
                    Bounds = new Rect(m_Markers.Bounds.X, m_Markers.Bounds.Y, m_Markers.Bounds.Width, m_Markers.Bounds.Height);
                }
                else
                {
                    // Bounds is copied to a local first, because calling Union on the property
                    // would change only a temporary copy.
                    Rect rect = Bounds;
                    rect.Union(m_Markers.Bounds);
                    Bounds = rect;
                }
                // Unlike the series clip, the marker clip is always replaced, using the widened
                // bounds.
                m_Markers.FrameworkElement.Clip = new RectangleGeometry
                {
                    Rect = Bounds
                };
            }
        }

        /// <summary>
        /// Метки данных серии.
        /// </summary>
        public ChartSerieLabelsCollection Labels { get; private set; }
    }
}
