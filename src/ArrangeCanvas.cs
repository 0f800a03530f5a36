namespace Dorlalix.P5.Silverlight.Controls
{
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows;

    /// <summary>
    /// Коллекция элементов, располагаемых с помощью абстрактных координат. Аналогична <see cref="Canvas"/> с тем отличием, что обрабатывается выход элемента за границы панели.
    /// </summary>
    public class ArrangeCanvas : Panel
    {
        #region Methods

        /// <summary>
        /// Возвращает размер, который должны занимать все дочерние элементы с учетом абстрактных координат.
        /// </summary>
        /// <param name="availableSize">Размер, который нужно предоставить дочерним элементам.</param>
        /// <returns>Размер, который нужно использовать.</returns>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            // Every child is measured against the full available size, so DesiredSize can exceed
            // the panel. ArrangeOverride then clamps it.
            foreach (var child in Children)
            {
                if (child is UIElement)
                {
                    child.Measure(availableSize);
                }
            }

            // The base implementation reports a zero size, so like Canvas this panel asks its
            // parent for no space of its own.
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Расчитывает размеры и размещение элементов с учетом абстрактных координат. Задает слудующее правила : размер элементов не может быть больше размера панели или отрицательным, элемнт всегда должен находиться в панели.
        /// </summary>
        /// <param name="finalSize">Конечный размер панели</param>
        /// <returns>Фактический размер панели</returns>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            foreach (var element in Children)
            {
                if (element is UIElement)
                {
                    var size = element.DesiredSize;
                    // Canvas.Left and Canvas.Top default to NaN when unset, and such a child is
                    // placed at 0.
                    var point = new Point(Canvas.GetLeft(element), Canvas.GetTop(element));

                    if (double.IsNaN(point.X))
                    {
                        point.X = 0;
                    }

                    if (double.IsNaN(point.Y))
                    {
                        point.Y = 0;
                    }


                    if (double.IsNaN(size.Width))
                    {
                        size.Width = 0;
                    }

                    if (double.IsNaN(size.Height))
                    {
                        size.Height = 0;
                    }
                    
                    if (point.X < 0)
                    {
                        point.X = 0;
                    }
                    
                    if (point.Y < 0)
                    {
                        point.Y = 0;
                    }

                    // The size is clamped before the right and bottom correction below, so
                    // finalSize minus size is never negative and the shifted position cannot go
                    // below 0.
                    if (size.Width > finalSize.Width)
                    {
                        size.Width = finalSize.Width;
                    }

                    if (size.Height > finalSize.Height)
                    {
                        size.Height = finalSize.Height;
                    }

                    // Example: with a panel of 200x100, a child of 80x30 and Left 150, 150 + 80 >
                    // 200, so X becomes 120. A child 250 wide is first clamped to 200 and then
                    // placed at X 0.
                    if (point.X + size.Width > finalSize.Width)
                    {
                        point.X = finalSize.Width - size.Width;
                    }

                    if (point.Y + size.Height > finalSize.Height)
                    {
                        point.Y = finalSize.Height - size.Height;
                    }

                    element.Arrange(new Rect(point, size));
                }
            }

            // The base implementation returns finalSize unchanged.
            return base.ArrangeOverride(finalSize);
        }

        #endregion
    }
}
