namespace Dorlalix.P5.Silverlight.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Dorlalix.P5.Silverlight.Controls.Animations;

	/// <summary>
	/// Представляет базовый тип для типа <see cref="ChartAxisAnimationsCollection"/> и <see cref="ChartSeriesAnimationsCollection"/>.
	/// </summary>
	public abstract class ChartAnimationsCollectionBase : List<ChartAnimationBase>
	{
		#region ChartAnimationsCollectionBase base methods

		/// <summary>
		/// Задает тип анимации.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/> инструмент для xml.</param>
		/// <returns>Элемент анимации.</returns>
		protected abstract ChartAnimationBase CreateAnimation(XmlReader reader);

		#endregion

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartAnimationsCollectionBase"/>.
		/// </summary>
		public ChartAnimationsCollectionBase()
		{
		}

		/// <summary>
		/// Инициализация экземпляра класса <see cref="ChartAnimationsCollectionBase"/>.
		/// </summary>
		/// <param name="reader">Считывает данные из xml.</param>
		protected virtual void Initialize(XmlReader reader)
		{
			// A self-closing element has no children and no end tag, so reading on would run into
			// the siblings that follow it.
			if (reader.IsEmptyElement)
				return;

			// The name is saved so that only the matching end tag stops the loop, not the end of a
			// nested child.
			string elementName = reader.Name;
			bool isEnd = false;
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						// The tag is matched without regard to case, so ElementName may be
						// returned in any case.
						if (reader.Name.ToLower() == ElementName.ToLower())
						{
							ChartAnimationBase anim = CreateAnimation(reader);
							// The collection timeout ends up as the latest BeginTime + Duration
							// among its animations. For example, 500 + 1500 and 0 + 1500 give 2000
							// ms.
							if (CollectionTimeout < TimeSpan.FromMilliseconds(anim.BeginTime + anim.Duration))
								CollectionTimeout = TimeSpan.FromMilliseconds(anim.BeginTime + anim.Duration);
							Add(anim);
						}
						break;
					case XmlNodeType.EndElement:
						if (reader.Name == elementName)
						{
							isEnd = true;
						}
						break;
				}
				// Without this break the loop would keep reading past this collection's end tag
				// into the parent's content.
				if (isEnd)
					break;
			}
		}

		/// <summary>
		/// Применяет анимацию.
		/// </summary>
		/// <param name="Manager">Класс по управлению анимации.</param>
		public void Apply(ChartHolder.ChartEffectManager Manager)
		{
			// Animations are handed to the manager in the order the XML listed them.
			foreach (ChartAnimationBase anim in this)
				anim.Apply(Manager);
		}

		/// <summary>
		/// Возвращает и задает таймаут для коллекции анимаций.
		/// </summary>
		public TimeSpan CollectionTimeout { get; protected set; }

		/// <summary>
		/// Возвращает элемент.
		/// </summary>
		protected abstract string ElementName { get; }
	}
}
