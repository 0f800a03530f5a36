/*
 * Turns a small XAML-like markup string into a wrap panel of separate text pieces, each with its
 * own font, colour, decorations and baseline position. SetFormattedText reads the markup with an
 * XmlReader. The TextBlock element's attributes become the main style, and each Run merges its own
 * attributes over that style. Every text node then becomes an ExtendedTextBlockItem built from the
 * style in force at that point. Each item puts its TextBlock on a Canvas inside a two-row Grid,
 * and its baseline alignment picks the row and vertical position. Superscripts and subscripts are
 * drawn this way instead of by the text engine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;

namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	/// <summary>
	/// Класс описывает контрол для форматирования текста,
	/// основан на отображении сложного текста без WPF элементов
	/// внутри текстового блока.
	/// </summary>
	public class ExtendedTextBlock : WrapPanel
	{
		/// <summary>
		/// Класс описывает текстовый элемент контрола, который может
		/// содержать определённый контент, и иметь множество стилей.
		/// </summary>
		private class ExtendedTextBlockItem : ContentControl
		{
			/// <summary>
			/// The text piece this item shows; Clone reads its Text to rebuild the item.
			/// </summary>
			private TextBlock m_TextBlock;
			/// <summary>
			/// Two-row grid set as Content; AlignText places the canvas in one row or across both.
			/// </summary>
			private Grid m_Content;
			/// <summary>
			/// Style the item was built with; null when built from plain text or a null style.
			/// </summary>
			private ExtendedTextBlockItemStyle m_Style;
			/// <summary>
			/// Canvas holding the TextBlock, kept sized to the text so the grid can lay it out like
			/// a fixed block.
			/// </summary>
			private Canvas m_WrappingControl;

			/// <summary>
			/// Current baseline position; only the Alignment setter changes it after construction,
			/// and that setter re-places the canvas.
			/// </summary>
			private TextAlign m_TextAlignment = TextAlign.Normal;

			#region Расположение символов

			/// <summary>
			/// Задаёт расположение символов относительно строки.
			/// </summary>
			private void AlignText()
			{
				// Normal, Center, Top and Bottom span both rows, so they differ only in vertical
				// alignment within the whole item height. The other four use a single row:
				// Superscript sits at the bottom of the upper row and Subscript at the top of the
				// lower row, so both touch the middle line from opposite sides. TextTop and
				// TextBottom are centred in the upper and lower row. A value outside these eight
				// leaves the placement unchanged.
				if (m_TextAlignment == TextAlign.Normal ||
					m_TextAlignment == TextAlign.Center)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Center;

					Grid.SetRow(m_WrappingControl, 0);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 2);
				}

				if (m_TextAlignment == TextAlign.Top)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Top;

					Grid.SetRow(m_WrappingControl, 0);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 2);
				}

				if (m_TextAlignment == TextAlign.Bottom)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Bottom;

					Grid.SetRow(m_WrappingControl, 0);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 2);
				}

				if (m_TextAlignment == TextAlign.Subscript)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Top;

					Grid.SetRow(m_WrappingControl, 1);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 1);
				}

				if (m_TextAlignment == TextAlign.Superscript)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Bottom;

					Grid.SetRow(m_WrappingControl, 0);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 1);
				}

				if (m_TextAlignment == TextAlign.TextTop)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Center;

					Grid.SetRow(m_WrappingControl, 0);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 1);
				}

				if (m_TextAlignment == TextAlign.TextBottom)
				{
					m_WrappingControl.VerticalAlignment = VerticalAlignment.Center;

					Grid.SetRow(m_WrappingControl, 1);
					Grid.SetColumn(m_WrappingControl, 0);
					Grid.SetRowSpan(m_WrappingControl, 1);
				}
			}

			#endregion

			public TextBlock TextBlock
			{
				get { return m_TextBlock; }
			}

			public TextAlign Alignment
			{
				get
				{
					return m_TextAlignment;
				}
				// Private so that only the styled constructor sets it, after the grid exists,
				// because AlignText needs m_WrappingControl already in m_Content.
				private set { m_TextAlignment = value; AlignText(); }
			}

			/// <summary>
			/// Builds an unstyled black item; SetFormattedText uses it when the markup is not valid
			/// XML, placing the raw string in one piece.
			/// </summary>
			public ExtendedTextBlockItem(string text)
			{
				m_WrappingControl = new Canvas();

				m_TextBlock = new TextBlock()
				{
					Text = text,
					VerticalAlignment = VerticalAlignment.Center,
					Foreground = new SolidColorBrush(Colors.Black)
				};

				m_WrappingControl.Children.Add(m_TextBlock);

				// A Canvas does not take its size from its children, so the canvas must copy the
				// text size. Before layout ActualWidth and ActualHeight are normally 0, so the
				// usual path follows the TextBlock's SizeChanged and resizes the canvas on each
				// change.
				if ((m_TextBlock.ActualHeight != 0) && (!double.IsNaN(m_TextBlock.ActualHeight)) &&
					(m_TextBlock.ActualWidth != 0) && (!double.IsNaN(m_TextBlock.ActualWidth)))
				{
					m_WrappingControl.Width = m_TextBlock.ActualWidth;
					m_WrappingControl.Height = m_TextBlock.ActualHeight;
				}
				else
					m_TextBlock.SizeChanged += (object o, SizeChangedEventArgs e) =>
						{
							m_WrappingControl.Width = e.NewSize.Width;
							m_WrappingControl.Height = e.NewSize.Height;
						};

				Canvas.SetLeft(m_TextBlock, 0);
				Canvas.SetTop(m_TextBlock, 0);

				// Two equal star rows; the middle line between them is where super- and subscripts
				// meet.
				m_Content = new Grid() { VerticalAlignment = VerticalAlignment.Stretch };

				m_Content.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
				m_Content.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

				m_Content.Children.Add(m_WrappingControl);

				Grid.SetRow(m_WrappingControl, 0);
				Grid.SetColumn(m_WrappingControl, 0);
				Grid.SetRowSpan(m_WrappingControl, 2);

				this.Content = m_Content;
			}

			/// <summary>
			/// Copies each non-null style value onto the TextBlock or canvas, then places the
			/// canvas by the style's baseline alignment. A null style gives an unstyled TextBlock
			/// whose canvas spans both rows, centred.
			/// </summary>
			public ExtendedTextBlockItem(string text, ExtendedTextBlockItemStyle style)
			{
				if (style != null)
				{
					m_Style = style;                    

					m_TextBlock = new TextBlock()
					{
						Text = text
					};

					m_WrappingControl = new Canvas();

					m_WrappingControl.Children.Add(m_TextBlock);

					Canvas.SetLeft(m_TextBlock, 0);
					Canvas.SetTop(m_TextBlock, 0);

					if (m_Style.Background != null)
						m_WrappingControl.Background = style.Background;

					if (style.FontFamily != null)
						m_TextBlock.FontFamily = style.FontFamily;

					if (style.Foreground != null)
						m_TextBlock.Foreground = style.Foreground;

					// An explicit FontSize always wins. Without one, a raised or lowered piece
					// (any alignment other than Normal or Center) is shrunk from the current
					// TextBlock size; for example 22 becomes 14.
					if (style.FontSize != null)
						m_TextBlock.FontSize = style.FontSize.Value;
					else if (style.BaseLineAlignment != null && 
						(style.BaseLineAlignment != TextAlign.Normal && style.BaseLineAlignment != TextAlign.Center))
						m_TextBlock.FontSize = m_TextBlock.FontSize * 0.6363636363636364;

					if (style.FontWeight != null)
						m_TextBlock.FontWeight = style.FontWeight.Value;

					if (style.FontStyle != null)
						m_TextBlock.FontStyle = style.FontStyle.Value;

					if (style.HorizontalAlignment != null)
						m_TextBlock.HorizontalAlignment = style.HorizontalAlignment.Value;

					if (style.TextAlignment != null)
						m_TextBlock.TextAlignment = style.TextAlignment.Value;

					if (style.TextWrapping != null)
						m_TextBlock.TextWrapping = style.TextWrapping.Value;

					// Extra decorations are added through an Add(TextDecorationCollection) method
					// looked up by reflection on the current collection's runtime type. If that
					// type has no such method, nothing is added. If the TextBlock has no
					// decorations yet, only the first listed collection is applied.
					if (style.TextDecorations != null)
					{
						if (m_TextBlock.TextDecorations != null)
						{
							MethodInfo decorationsAdd = m_TextBlock.TextDecorations.GetType().GetMethod

										("Add", new Type[] { typeof(TextDecorationCollection) });

							if (decorationsAdd != null)
							{
								foreach (TextDecorationCollection decoration in style.TextDecorations)
								{
									decorationsAdd.Invoke(m_TextBlock.TextDecorations, new object[] { decoration });
								}
							}
						}
						else if (style.TextDecorations != null && style.TextDecorations.Count > 0)
							m_TextBlock.TextDecorations = style.TextDecorations[0];
					}
					
				}
				else
				{
					m_TextBlock = new TextBlock() { Text = text };
					m_WrappingControl = new Canvas();
					m_WrappingControl.Children.Add(m_TextBlock);
				}


				// Same sizing logic as the plain constructor, run for both the styled and unstyled
				// branches.
				if ((m_TextBlock.ActualHeight != 0) && (!double.IsNaN(m_TextBlock.ActualHeight)) &&
					(m_TextBlock.ActualWidth != 0) && (!double.IsNaN(m_TextBlock.ActualWidth)))
				{
					m_WrappingControl.Width = m_TextBlock.ActualWidth;
					m_WrappingControl.Height = m_TextBlock.ActualHeight;
				}
				else
					m_TextBlock.SizeChanged += (object o, SizeChangedEventArgs e) =>
					{
						m_WrappingControl.Width = e.NewSize.Width;
						m_WrappingControl.Height = e.NewSize.Height;
					};

				m_Content = new Grid() { VerticalAlignment = VerticalAlignment.Stretch };

				// Default row heights are one star each, so the grid splits in halves as in the
				// plain constructor.
				m_Content.RowDefinitions.Add(new RowDefinition());
				m_Content.RowDefinitions.Add(new RowDefinition());				

				m_Content.Children.Add(m_WrappingControl);

				this.Content = m_Content;
				m_WrappingControl.VerticalAlignment = VerticalAlignment.Center;

				Grid.SetRow(m_WrappingControl, 0);
				Grid.SetColumn(m_WrappingControl, 0);
				Grid.SetRowSpan(m_WrappingControl, 2);

				// Runs last because AlignText moves the canvas, which must already be a child of
				// m_Content.
				if (style != null && style.BaseLineAlignment != null)
					Alignment = style.BaseLineAlignment.Value;				
			}

			public ExtendedTextBlockItemStyle ItemStyle
			{
				get { return m_Style; }
			}

			private object SetHeight()
			{
				return null;
			}
		}

		/// <summary>
		/// Класс описывает стиль для определённого элемента.
		/// </summary>
		private class ExtendedTextBlockItemStyle
		{

			public TextAlign? BaseLineAlignment { get; set; }
			public FontFamily FontFamily { get; set; }
			public FontStyle? FontStyle { get; set; }
			public FontWeight? FontWeight { get; set; }
			public double? FontSize { get; set; }
			public Brush Foreground { get; set; }
			public Brush Background { get; set; }
			public TextAlignment? TextAlignment { get; set; }
			public TextWrapping? TextWrapping { get; set; }
			public VerticalAlignment? VerticalAlignment { get; set; }
			public HorizontalAlignment? HorizontalAlignment { get; set; }
			/// <summary>
			/// Decoration collections gathered from attributes and property elements; Add appends
			/// another style's list, and SetFormattedText merges lists by Union.
			/// </summary>
			public List<TextDecorationCollection> TextDecorations { get; set; }
			/// <summary>
			/// Размер текста по умолчанию.
			/// </summary>
			public double? MainTextSize { get; set; } 

			/// <summary>
			/// Null means "not set", so Add and the item constructor can tell which values a style
			/// overrides.
			/// </summary>
			public ExtendedTextBlockItemStyle()
			{
				Background = null;
				FontFamily = null;
				FontSize = null;
				FontStyle = null;
				FontWeight = null;
				Foreground = null;
				HorizontalAlignment = null;
				TextAlignment = null;
				TextWrapping = null;
				VerticalAlignment = null;
				TextDecorations = new List<TextDecorationCollection>();
			}

			/// <summary>
			/// Copies each value and the decoration list, so adding to the copy's list leaves this
			/// style's list unchanged; brushes and collections inside are shared.
			/// </summary>
			public ExtendedTextBlockItemStyle Clone()
			{
				return new ExtendedTextBlockItemStyle()
				{
					BaseLineAlignment = BaseLineAlignment,
					Background = Background,
					FontFamily = FontFamily,
					FontSize = FontSize,
					FontStyle = FontStyle,
					FontWeight = FontWeight,
					Foreground = Foreground,
					HorizontalAlignment = HorizontalAlignment,
					TextAlignment = TextAlignment,
					TextWrapping = TextWrapping,
					VerticalAlignment = VerticalAlignment,
					MainTextSize=MainTextSize,
					TextDecorations = TextDecorations.ToList()
				};
			}

			/// <summary>
			/// Leaves this style unchanged and returns a merged copy in which each non-null value
			/// of the argument replaces this style's value. Decorations are appended, then reduced
			/// with Distinct. Example: main FontSize 12 plus a Run with FontSize 8 and no
			/// Foreground gives size 8 and the main foreground.
			/// </summary>
			public ExtendedTextBlockItemStyle Add(ExtendedTextBlockItemStyle style)
			{
				ExtendedTextBlockItemStyle newStyle = this.Clone();

				if (style.BaseLineAlignment != null)
					if (style.BaseLineAlignment != this.BaseLineAlignment)
						newStyle.BaseLineAlignment = style.BaseLineAlignment;

				if (style.Background != null)
					if (style.Background != this.Background)
						newStyle.Background = style.Background;

				if (style.FontFamily != null)
					if (style.FontFamily != this.FontFamily)
						newStyle.FontFamily = style.FontFamily;

				if (style.FontSize != null)
					if (style.FontSize != this.FontSize)
						newStyle.FontSize = style.FontSize;

				if (style.FontStyle != null)
					if (style.FontStyle != this.FontStyle)
						newStyle.FontStyle = style.FontStyle;

				if (style.FontWeight != null)
					if (style.FontWeight != this.FontWeight)
						newStyle.FontWeight = style.FontWeight;

				if (style.Foreground != null)
					if (style.Foreground != this.Foreground)
						newStyle.Foreground = style.Foreground;

				if (style.HorizontalAlignment != null)
					if (style.HorizontalAlignment != this.HorizontalAlignment)
						newStyle.HorizontalAlignment = style.HorizontalAlignment;

				if (style.TextAlignment != null)
					if (style.TextAlignment != this.TextAlignment)
						newStyle.TextAlignment = style.TextAlignment;

				if (style.TextWrapping != null)
					if (style.TextWrapping != this.TextWrapping)
						newStyle.TextWrapping = style.TextWrapping;

				if (style.VerticalAlignment != null)
					if (style.VerticalAlignment != this.VerticalAlignment)
						newStyle.VerticalAlignment = style.VerticalAlignment;

				if (style.MainTextSize != null)
					if (style.MainTextSize != this.MainTextSize)
						newStyle.MainTextSize = style.MainTextSize;
				
				if (style.TextDecorations != null && style.TextDecorations.Count > 0)
				{
					newStyle.TextDecorations.AddRange(style.TextDecorations);
					newStyle.TextDecorations = newStyle.TextDecorations.Distinct().ToList();
				}

				return newStyle;
			}
		}

		/// <summary>
		/// Width captured when the control is built, before any markup sets a width; a NoWrap
		/// TextBlock restores it.
		/// </summary>
		private readonly double NO_WRAP_WIDTH;

		/// <summary>
		/// Стиль основного текста.
		/// </summary>
		private ExtendedTextBlockItemStyle m_MainTextStyle;

		public ExtendedTextBlock()
		{
			NO_WRAP_WIDTH = this.Width;
			Orientation = System.Windows.Controls.Orientation.Horizontal;
		}

		/// <summary>
		/// Метод устанавливает отформатированный текст.
		/// </summary>
		/// <param name="fText">Форматированный текст.</param>
		public void SetFormattedText(string fText)
		{
			// Empty or null input returns at once, so the previous pieces stay on screen.
			if (string.IsNullOrEmpty(fText))
				return;

			// New markup replaces the pieces of the previous text.
			Children.Clear();

			// Disposes the StringReader on exit; the XmlReader is only read from inside it.
			using (var stringReader = new StringReader(fText))
			{
				XmlReader xmlReader = XmlReader.Create(stringReader);

				// Style for the next text node; set by the TextBlock element, and by each Run
				// start and end.
				ExtendedTextBlockItemStyle style = null;

				try
				{
					// При каждой итерации читаем очередной блок.
					while (xmlReader.Read())
					{
						// Достигли начала создания основного объекта
						// TextBlock.
						if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == typeof(TextBlock).Name))
						{
							// Получаем стили основного блока.
							m_MainTextStyle = GetStyle(xmlReader);

							if (m_MainTextStyle.Background != null)
								this.Background = m_MainTextStyle.Background;

							style = m_MainTextStyle;

							// With NoWrap the markup Width attribute is ignored and the width
							// captured at construction is restored.
							if (m_MainTextStyle.TextWrapping != null &&
								m_MainTextStyle.TextWrapping.Value == TextWrapping.NoWrap)
							{
								this.Width = NO_WRAP_WIDTH;
								this.TextWrapping = TextWrapping.NoWrap;
							}
							else
							{
								// Задаём ширину основному блоку.
								if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Width")))
									this.Width = Double.Parse(xmlReader.GetAttribute("Width"), CultureInfo.InvariantCulture);
							}

							// Задаём высоту основному блоку.
							if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Height")))
								this.Height = Double.Parse(xmlReader.GetAttribute("Height"), CultureInfo.InvariantCulture);

							// Выравниваем строку в элементе. Justified lines are laid out from the left edge.
							if (m_MainTextStyle.TextAlignment != null)
								HorizontalContentAlignment = m_MainTextStyle.TextAlignment.Value == TextAlignment.Justify ?
									HorizontalAlignment.Stretch : (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment),
									m_MainTextStyle.TextAlignment.Value.ToString(), true);
						}

						// Достигли конца создания основного объекта TextBlock.
						if ((xmlReader.NodeType == XmlNodeType.EndElement) && (xmlReader.Name == typeof(TextBlock).Name))
							break;

						// Достигли запуска создания вложенного объекта.
						// An empty Run has no end element, so the main style stays in force after it.
						if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == typeof(Run).Name))
							// Добавляем список установленных стилей.
							style = xmlReader.IsEmptyElement ? m_MainTextStyle : m_MainTextStyle.Add(GetStyle(xmlReader));

						// Handles property elements such as TextBlock.TextDecorations or
						// Run.TextDecorations. The helpers read forward past their end element, so
						// the outer loop resumes after that block.
						if ((xmlReader.NodeType == XmlNodeType.Element) && 
							(xmlReader.Name.Contains(typeof(TextDecorations).Name)))
						{
							List<TextDecorationCollection> decorations = null;

							if (xmlReader.Name == string.Format("{0}.{1}", typeof(TextBlock).Name, 
								typeof(TextDecorations).Name))
							{
								decorations = GetTextBlockDecorations(xmlReader);

								if (m_MainTextStyle.TextDecorations == null)
									m_MainTextStyle.TextDecorations = decorations;
								else
									m_MainTextStyle.TextDecorations =
										m_MainTextStyle.TextDecorations.Union(decorations).ToList();
							}
							else if (xmlReader.Name == string.Format("{0}.{1}", typeof(Run).Name,
								typeof(TextDecorations).Name))
							{
								decorations = GetRunDecorations(xmlReader);

								// Inside a Run the current style is the merged copy from Add, so
								// these decorations apply only to the Run's own text.
								if (style.TextDecorations == null)
									style.TextDecorations = decorations;
								else
									style.TextDecorations =	style.TextDecorations.Union(decorations).ToList();

							}
						}

						// Достигли конца создания вложеннного объекта.
						if ((xmlReader.NodeType == XmlNodeType.EndElement) && (xmlReader.Name == typeof(Run).Name))
							// Обнуляем ссылку на текущий стиль объекта.
							style = m_MainTextStyle;

						// Добавляем дочерний элемент.
						if (xmlReader.NodeType == XmlNodeType.Text)
							Children.Add(new ExtendedTextBlockItem(xmlReader.Value.TrimStart(' '), style));
					}

					// Уравниваем строки снизу по высоте главного объекта.
					if (m_MainTextStyle.MainTextSize != null)
					{
						// Fixes the grid height of each raised or lowered piece to the main text
						// size, so its two rows split that height and sub- and superscripts line
						// up against the same middle line. Normal pieces keep their natural
						// height.
						foreach (ExtendedTextBlockItem item in Children)
						{
							if (item.Alignment != TextAlign.Normal)
							{
								((Grid)item.Content).Height = m_MainTextStyle.MainTextSize.Value;							
							}
						}

						// Re-measures the panel with its last desired size after the item heights
						// change.
						Measure(DesiredSize);
					}
				}
				catch (XmlException)
				{
					// Only XML syntax errors fall back to the raw string, which replaces the items
					// added before the error. Bad attribute values raise other exceptions, which
					// propagate to the caller.
					Children.Clear();
					// Leading spaces are trimmed here as for text nodes; the item uses the plain
					// black constructor.
					Children.Add(new ExtendedTextBlockItem(fText.TrimStart(' ')));
				}
			}
		}

		#region Методы для инициализации объекта

		/// <summary>
		/// Метод возвращает стили объекта.
		/// </summary>
		/// <param name="xmlReader">XML-объект.</param>
		private ExtendedTextBlockItemStyle GetStyle(XmlReader xmlReader)
		{
			// Builds a style from the attributes on the reader's current element; a missing or
			// empty attribute leaves that value null. Numbers are parsed with the invariant
			// culture, so "10.5" reads the same on any locale. Alignment and wrapping names ignore
			// case, but BaselineAlignment must match the TextAlign name exactly. FontStyle,
			// FontWeight and TextDecorations values must be the exact name of a static property on
			// FontStyles, FontWeights or TextDecorations.
			var style = new ExtendedTextBlockItemStyle();

			// Задаём расположение текста относительно строки.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute("BaselineAlignment")))
				style.BaseLineAlignment = (TextAlign)Enum.Parse(typeof(TextAlign),
					xmlReader.GetAttribute("BaselineAlignment"), false);

			// Задаём тип шрифта объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(FontFamily).Name)))
				style.FontFamily = new FontFamily(xmlReader.GetAttribute(typeof(FontFamily).Name));

			// Задаём размер шрифта объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute("FontSize")))
				style.FontSize = double.Parse(xmlReader.GetAttribute("FontSize"), CultureInfo.InvariantCulture);

			// Задаём стиль шрифта объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(FontStyle).Name)))
				style.FontStyle = (FontStyle)typeof(FontStyles).GetProperty(xmlReader.GetAttribute(typeof(FontStyle).Name)).GetValue(null, null);

			// Задаём жирность шрифта объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(FontWeight).Name)))
				style.FontWeight = (FontWeight)typeof(FontWeights).GetProperty(xmlReader.GetAttribute(typeof(FontWeight).Name)).GetValue(null, null);

			// Задаём цвет шрифта объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Foreground")))
				style.Foreground = new SolidColorBrush(ColorTranslator.Parse(xmlReader.GetAttribute("Foreground")));

			// Задаём цвет фона объекта.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute("Background")))
				style.Background = new SolidColorBrush(ColorTranslator.Parse(xmlReader.GetAttribute("Background")));

			// Выравниваем объект по горизонтали.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(HorizontalAlignment).Name)))
				style.HorizontalAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment),
					xmlReader.GetAttribute(typeof(HorizontalAlignment).Name), true);

			// Выравниваем объект по вертикали.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(VerticalAlignment).Name)))
				style.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment),
					xmlReader.GetAttribute(typeof(VerticalAlignment).Name), true);

			// Задаём расположение текста внутри элемента.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(TextAlignment).Name)))
				style.TextAlignment = (TextAlignment)Enum.Parse(typeof(TextAlignment),
					xmlReader.GetAttribute(typeof(TextAlignment).Name), true);

			// Задаём правило переноса текста.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(TextWrapping).Name)))
				style.TextWrapping = (TextWrapping)Enum.Parse(typeof(TextWrapping),
					xmlReader.GetAttribute(typeof(TextWrapping).Name), true);

			// Задаём наличие декораций.
			if (!string.IsNullOrEmpty(xmlReader.GetAttribute(typeof(TextDecorations).Name)))
			{
				// The constructor already creates a list; this check covers a list cleared to null
				// elsewhere.
				if (style.TextDecorations == null)
					style.TextDecorations = new List<TextDecorationCollection>();

				style.TextDecorations.Add((TextDecorationCollection)typeof(TextDecorations).GetProperty(xmlReader.GetAttribute(typeof(TextDecorations).Name)).GetValue(null, null));
			}			

			return style;
		}

		/// <summary>
		/// Метод возвращает декорации основного блока.
		/// </summary>
		/// <param name="xmlReader">XML-объект.</param>
		private List<TextDecorationCollection> GetTextBlockDecorations(XmlReader xmlReader)
		{
			// Reads forward from a TextBlock.TextDecorations start, turning each TextDecoration's
			// Location into the static TextDecorations property of that name. Stops at the
			// matching end element, or at the end of input if there is none.
			var decorations = new List<TextDecorationCollection>();

			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "TextDecoration")
				{
					string decorationLocation = xmlReader.GetAttribute("Location");
					TextDecorationCollection decoration =
						(TextDecorationCollection)typeof(TextDecorations).GetProperty(decorationLocation).GetValue(null, null);
					decorations.Add(decoration);
				}
				if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name ==
					string.Format("{0}.{1}", typeof(TextBlock).Name, typeof(TextDecorations).Name))
					break;
			}

			return decorations;
		}

		/// <summary>
		/// Метод возвращает декорации элемента.
		/// </summary>
		/// <param name="xmlReader">XML-объект.</param>
		private List<TextDecorationCollection> GetRunDecorations(XmlReader xmlReader)
		{
			var decorations = new List<TextDecorationCollection>();

			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "TextDecoration")
				{
					string decorationLocation = xmlReader.GetAttribute("Location");

					// Unlike the TextBlock version, a Location with no matching property is
					// skipped rather than looked up.
					if (typeof(TextDecorations).GetProperty(decorationLocation) != null)
					{
						TextDecorationCollection decoration =
						(TextDecorationCollection)typeof(TextDecorations).GetProperty(decorationLocation).GetValue(null, null);
						decorations.Add(decoration);
					}					
				}
					
				if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name ==
					string.Format("{0}.{1}", typeof(Run).Name, typeof(TextDecorations).Name))
					break;
			}

			return decorations;
		}

		#endregion

		/// <summary>
		/// Copies the width and rebuilds each item from its text and style, so the copy has new
		/// visual elements. The main style object is shared with this instance, not copied.
		/// </summary>
		public ExtendedTextBlock Clone()
		{
			var newExtendedTextBlock = new ExtendedTextBlock() { Width = this.Width };

			if (this.TextWrapping == TextWrapping.Wrap)
				newExtendedTextBlock.Width = this.Width;

			newExtendedTextBlock.m_MainTextStyle = this.m_MainTextStyle;

			// Items built from plain text have a null ItemStyle, so their copies come from the
			// null branch of the styled constructor: a default TextBlock without the black
			// foreground set by the plain constructor.
			foreach (ExtendedTextBlockItem item in this.Children)
				newExtendedTextBlock.Children.Add(new ExtendedTextBlockItem(item.TextBlock.Text, item.ItemStyle));

			return newExtendedTextBlock;
		}
	}
}
