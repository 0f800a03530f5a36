namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
    using System;

    /// <summary>
    /// Информация о клике по элементу серии.
    /// </summary>
    public class SerieClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Индекс серии.
        /// </summary>
        public int SerieIndex = -1;

        /// <summary>
        /// Url, содержащийся в XML по координатам.
        /// </summary>
        public string Url = string.Empty;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SerieClickedEventArgs(int serieIndex, string Url)
        {
            this.SerieIndex = serieIndex;
            this.Url = Url;
        }
    }
}
