namespace Dorlalix.P5.Silverlight.Controls
{
	using System;
	using System.Windows;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using System.Xml.Linq;

	/// <summary>
	/// Helpers for reading XML attributes and walking a panel's visual children.
	/// </summary>
	public static class XExtensions
	{
		/// <summary>
		/// Получает значение атрибута XML из XElement-а
		/// </summary>
		/// <param name="element">Из какого элемента считать значение атрибута</param>
		/// <param name="AttributeName">Название атрибута</param>
		/// <returns>Значение атрибута</returns>
		public static string AttributeValue(this XElement element, string AttributeName)
		{
			// A missing attribute gives null, not an empty string.
			var attr = element.Attribute(AttributeName);
			if (attr == null)
				return null;
			else
				return attr.Value;
		}

		/// <summary>
		/// Получает значение атрибута XML из XElement-а
		/// </summary>
		/// <param name="element">Из какого элемента считать значение атрибута</param>
		/// <param name="AttributeName">Название атрибута</param>
		/// <param name="Value">0 в случае ошибки, иначе число, записанное в атрибуте</param>
		/// <returns>true, если значение удалось получить и преобразовать в число, false в противном случае</returns>
		public static bool AttributeValue(this XElement element, string AttributeName, ref int Value)
		{
			var str = AttributeValue(element, AttributeName);
			// A missing or empty attribute returns false and leaves Value as it was. A non-numeric
			// one sets Value to 0 through TryParse.
			if (string.IsNullOrEmpty(str))
				return false;
			else
				return int.TryParse(str, out Value);
		}

		/// <summary>
		/// Возвращает все комоненты визуального элемента представленные в виде коллекции типа FrameworkElement
		/// </summary>
		/// <returns>Коллекция объектов типа FrameworkElement</returns>
		public static List<FrameworkElement> GetAllChildren(this Panel canvas)
		{
			List<FrameworkElement> Children = new List<FrameworkElement>();
			// The root panel is in the result, and so is every nested panel, each placed before
			// its own children (pre-order).
			Children.Add(canvas);
			// The cast assumes every child is a FrameworkElement; any other UIElement throws
			// InvalidCastException.
			foreach (FrameworkElement child in canvas.Children)
				if (child is Panel)
					Children.AddRange(GetAllChildren((Panel)child));
				else
					Children.Add(child);
			return Children;
		}
	}
}
