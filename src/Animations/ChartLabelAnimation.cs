namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Представляет класс, управляющий анимацией меток.
	/// </summary>
	public class ChartLabelAnimation : ChartAnimationBase
	{
		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartLabelAnimation"/>.
		/// </summary>
		public ChartLabelAnimation()
		{
		}

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartLabelAnimation"/>.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		public ChartLabelAnimation(XmlReader reader)
		{
			// This constructor does not set AxisType, so the caller must set it before Apply or it
			// keeps the enum default.
			Read(reader);
		}

		/// <summary>
		///  Читает параметры анимации меток из xml.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		protected override void Read(XmlReader reader)
		{
			base.Read(reader);
		}

		/// <summary>
		/// Применяет анимацию меток.
		/// </summary>
		/// <param name="manager">Класс по управлению анимации.</param>
		protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
		{
			// All four values go to the manager as they are when Apply runs, so changes made after
			// reading still take effect.
			manager.AddLabelAnimation(AxisType, AnimationType, BeginTime, Duration);
		}

		/// <summary>
		/// Возвращает и задает тип оси.
		/// </summary>
		public AxisTypes AxisType { get; set; }
	}
}
