using System.Xml;

using Dorlalix.P5.Silverlight.Controls.ChartHolder;

namespace Dorlalix.P5.Silverlight.Controls.Animations
{
    /// <summary>
    /// Представляет анимацию легенды.
    /// </summary>
    public class ChartLegendAnimation : ChartAnimationBase
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="beginTime">Начало эффекта.</param>
        /// <param name="duration">Продолжительность эффекта.</param>
        /// <param name="animationType">Тип эффекта.</param>
        public ChartLegendAnimation(int beginTime, int duration, ChartEffectAnimation animationType)
            : base(beginTime, duration, animationType)
        { }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ChartLegendAnimation(XmlReader reader)
        {
            // Reads the base timing and type from the XML. The other constructor takes the values
            // directly.
            Read(reader);
        }

        /// <summary>
        /// При переопределении в наследующем классе считывает значения всех необходимых параметров из записи XML.
        /// </summary>
        /// <param name="reader">Запись в конфигурационном XML, из которой получаются параметры.</param>
        protected override void Read(XmlReader reader)
        {
            // Legend animations have no parameters of their own beyond the base ones.
            base.Read(reader);
        }

        /// <summary>
        /// При переопределеннии в наследующем классе выполняет наложение данной анимации на элементы легенды, на которых необходимо выполнить эффект.
        /// </summary>
        /// <param name="manager">Менеджер применения эффектов к диаграмме.</param>
        protected override void ApplyAnimation(ChartEffectManager manager)
        {
            // The effect is handed to the manager for all legend items at once, with the timing
            // read or given.
            manager.AddLegendAnimation(AnimationType, BeginTime, Duration);
        }
    }
}
