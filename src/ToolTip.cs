/*
 * A content control that follows the pointer, placing itself centred above the last mouse position
 * and hiding when it has no content.
 */
namespace Dorlalix.P5.Silverlight.Controls
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows;

    /// <summary>
    /// Всплывающая подсказка.
    /// </summary>
    public class ToolTip : ContentControl
    {
        #region Fields

        private Point m_LastPoint = new Point();

        #endregion

        #region Constructors

        public ToolTip()
        {
            DefaultStyleKey = typeof(ToolTip);

            // Recomputes position on resize because the offsets depend on ActualWidth and
            // ActualHeight.
            SizeChanged += ToolTip_SizeChanged;
        }

        #endregion

        #region Private members

        private void ToolTip_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculatePosition();
        }

        #endregion

        #region Methods

        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The point is taken relative to the parent, the same space that Canvas.Left and Top
            // are set in.
            m_LastPoint = e.GetPosition((UIElement)Parent);

            CalculatePosition();

            if (Content == null)
            {
                Visibility = Visibility.Collapsed;
                return;
            }

            Visibility = Visibility.Visible;
        }

        private void CalculatePosition()
        {
            // A pointer at (100,50) and a 60x20 tooltip give left 70, top 22: centred, with the
            // bottom edge 8 above the pointer.
            Canvas.SetLeft(this, m_LastPoint.X - ActualWidth / 2);
            Canvas.SetTop(this, m_LastPoint.Y - ActualHeight - 8);

            if (Parent is ArrangeCanvas)
            {
                var panel = (ArrangeCanvas)Parent;
                // ArrangeCanvas reads these attached values only when arranging, and clamps them
                // so the tooltip stays inside the panel.
                panel.InvalidateArrange();
            }
        }

        #endregion
    }
}
