namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System.Xml;
	using BusinessObjects;
	using ChartHolder;

	/// <summary>
	/// Представляет класс, управляющий анимацией подписей осей
	/// </summary>
	public class ChartAxisCaptionAnimation : ChartAnimationBase
	{
		/// <summary>
		/// Возвращает тип оси, для которой будет отображена подпись
		/// </summary>
		public AxisTypes AxisType { get; private set; }

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="ChartAxisCaptionAnimation"/>
		/// </summary>
		/// <param name="axisType">Тип оси</param>
		public ChartAxisCaptionAnimation(AxisTypes axisType)
		{
			AxisType = axisType;
		}

		/// <summary>
		/// Инициализирует экземпляр класса <see cref="ChartAxisCaptionAnimation"/>
		/// </summary>
		/// <param name="axisType">Тип оси</param>
		/// <param name="beginTime">Время начала анимации подписи</param>
		/// <param name="duration">Длительность анимации подписи</param>
		/// <param name="animationType">Вид анимации подписи</param>
		public ChartAxisCaptionAnimation(AxisTypes axisType, int beginTime, int duration, ChartEffectAnimation animationType)
			: base(beginTime, duration, animationType)
		{
			AxisType = axisType;
		}

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAxisCaptionAnimation"/>
		/// </summary>
		/// <param name="axisType">Тип оси</param>
		/// <param name="reader">Объект <see cref="XmlReader"/>, содержащий данные XML</param>
		public ChartAxisCaptionAnimation(AxisTypes axisType, XmlReader reader)
			: this(axisType)
		{
			// The chained constructor sets AxisType first, so it is known before the attributes
			// are read.
			Read(reader);
		}

		/// <summary>
		/// Метод, выполняющий чтение из файла анимации
		/// </summary>
		/// <param name="reader">Объект <see cref="XmlReader"/>, содержащий данные XML</param>
		protected override void Read(XmlReader reader)
		{
			base.Read(reader);
		}

		/// <summary>
		/// Создает анимацию для подписи
		/// </summary>
		/// <param name="manager">Класс, преднзначенный для управления анимацией</param>
		protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
		{
			manager.AddAxisCaptionAnimation(AxisType, AnimationType, BeginTime, Duration);
		}
	}
}
