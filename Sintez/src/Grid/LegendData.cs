#region

using System.Drawing;

#endregion

namespace Grid
{
    /// <summary>
    ///     Класс для формирования элементов легенды.
    /// </summary>
    internal class LegendData
    {
        /// <summary>
        ///     Конструктор класса <see cref="LegendData" />.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="line"></param>
        public LegendData(string name, Pen line)
        {
            // Both values are stored as given; the Pen is kept by reference, so later changes to
            // it by the caller show in the legend.
            capt = name;
            pen = line;
        }

        /// <summary>
        ///     Подпись данных <see cref="LegendData" /> в легенде.
        /// </summary>
        public string capt { get; set; }

        /// <summary>
        ///     Линия подписи данных <see cref="PlotData" />.
        /// </summary>
        public Pen pen { get; set; }
    }
}
