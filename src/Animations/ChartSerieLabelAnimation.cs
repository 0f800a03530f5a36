namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Представляет класс, управляющий анимацией меток значений рядов.
	/// </summary>
	public class ChartSerieLabelAnimation : ChartAnimationBase
	{
		/// <summary>
		/// Инициализирует экземпляр класса <see cref="ChartSerieLabelAnimation"/>.
		/// </summary>
		public ChartSerieLabelAnimation()
		{ 
		}

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="ChartSerieLabelAnimation"/>.
		/// </summary>
		/// <param name="beginTime">Время задержки перед началом анимации.</param>
		/// <param name="duration">Длительность анимации.</param>
		/// <param name="animationType">Тип анимации.</param>
		public ChartSerieLabelAnimation(int beginTime, int duration, ChartEffectAnimation animationType)
			: base(beginTime, duration, animationType)
		{ 
		}

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="ChartSerieLabelAnimation"/>.
		/// </summary>
		/// <param name="reader">Считывает данные из xml.</param>
		public ChartSerieLabelAnimation(XmlReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Читает параметры анимации меток значений рядов из xml.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected override void Read(XmlReader reader)
		{
			base.Read(reader);
		}

		/// <summary>
		/// Применяет анимацию меток значений рядов.
		/// </summary>
		/// <param name="manager">Класс по управлению анимацией.</param>
		protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
		{
			// These labels have no series index or axis; the manager gets only the type and the
			// timing.
			manager.AddSeriesLabelsAnimation(AnimationType, BeginTime, Duration);
		}
	}
}
