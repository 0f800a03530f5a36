namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Панель, располагающая дочерние элементы строками вдоль Orientation. Очередной элемент,
	/// выходящий за размер панели вдоль Orientation, начинает новую строку.
	/// </summary>
	public class WrapPanel : Panel
	{
		#region Properties

		/// <summary>
		/// Направление, вдоль которого идут элементы строки.
		/// </summary>
		public Orientation Orientation { get; set; }

		/// <summary>
		/// NoWrap оставляет все элементы в одной строке.
		/// </summary>
		public TextWrapping TextWrapping { get; set; }

		/// <summary>
		/// Выравнивание каждой строки внутри панели.
		/// </summary>
		public HorizontalAlignment HorizontalContentAlignment { get; set; }

		#endregion

		#region Constructors

		public WrapPanel()
		{
			Orientation = Orientation.Horizontal;
			TextWrapping = TextWrapping.Wrap;
			HorizontalContentAlignment = HorizontalAlignment.Left;
		}

		#endregion

		#region Layout

		protected override Size MeasureOverride(Size availableSize)
		{
			foreach (UIElement child in Children)
				child.Measure(availableSize);

			// The panel is as long as its longest line and as thick as all lines together.
			OrientedSize total = new OrientedSize(Orientation);
			foreach (KeyValuePair<int, OrientedSize> line in GetLines(GetExtent(availableSize)))
			{
				total.Direct = Math.Max(total.Direct, line.Value.Direct);
				total.Indirect += line.Value.Indirect;
			}
			return new Size(total.Width, total.Height);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double extent = GetExtent(finalSize);
			double indirect = 0;
			List<KeyValuePair<int, OrientedSize>> lines = GetLines(extent);
			for (int l = 0; l < lines.Count; l++)
			{
				OrientedSize line = lines[l].Value;
				int end = l + 1 < lines.Count ? lines[l + 1].Key : Children.Count;
				double direct = 0;
				if (HorizontalContentAlignment == HorizontalAlignment.Center)
					direct = (extent - line.Direct) / 2;
				else if (HorizontalContentAlignment == HorizontalAlignment.Right)
					direct = extent - line.Direct;

				// Every element of a line gets the line's thickness.
				for (int i = lines[l].Key; i < end; i++)
				{
					OrientedSize size = new OrientedSize(Orientation, Children[i].DesiredSize.Width, Children[i].DesiredSize.Height);
					OrientedSize place = new OrientedSize(Orientation) { Direct = direct, Indirect = indirect };
					OrientedSize slot = new OrientedSize(Orientation) { Direct = size.Direct, Indirect = line.Indirect };
					Children[i].Arrange(new Rect(place.Width, place.Height, slot.Width, slot.Height));
					direct += size.Direct;
				}
				indirect += line.Indirect;
			}
			return finalSize;
		}

		/// <summary>
		/// Размер панели вдоль Orientation: заданные Width или Height, иначе предоставленный размер.
		/// </summary>
		private double GetExtent(Size size)
		{
			return new OrientedSize(Orientation,
				NumericExtensions.IsNaN(Width) ? size.Width : Width,
				NumericExtensions.IsNaN(Height) ? size.Height : Height).Direct;
		}

		/// <summary>
		/// Разбивает дочерние элементы на строки: индекс первого элемента строки и размер строки.
		/// </summary>
		private List<KeyValuePair<int, OrientedSize>> GetLines(double extent)
		{
			var lines = new List<KeyValuePair<int, OrientedSize>>();
			OrientedSize line = new OrientedSize(Orientation);
			int first = 0;
			for (int i = 0; i < Children.Count; i++)
			{
				OrientedSize size = new OrientedSize(Orientation, Children[i].DesiredSize.Width, Children[i].DesiredSize.Height);
				if (TextWrapping != TextWrapping.NoWrap && i > first &&
					NumericExtensions.IsGreaterThan(line.Direct + size.Direct, extent))
				{
					lines.Add(new KeyValuePair<int, OrientedSize>(first, line));
					line = new OrientedSize(Orientation);
					first = i;
				}
				line.Direct += size.Direct;
				line.Indirect = Math.Max(line.Indirect, size.Indirect);
			}
			if (Children.Count > 0)
				lines.Add(new KeyValuePair<int, OrientedSize>(first, line));
			return lines;
		}

		#endregion
	}
}
