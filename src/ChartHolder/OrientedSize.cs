namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Represents both the width and height of a rectangle and the Orientation
	/// in which the width and height are meaningful.
	/// </summary>
	internal struct OrientedSize
	{

		/// <summary>
		/// Width and Height are stored as Direct and Indirect. When Orientation is Horizontal,
		/// Direct holds the width; otherwise Direct holds the height.
		/// </summary>
		private Orientation _orientation;

		private double _direct;

		private double _indirect;

		/// <summary>
		/// Gets the orientation.
		/// </summary>
		/// <value>The orientation.</value>
		public Orientation Orientation { get { return this._orientation; } }
		/// <summary>
		/// Gets or sets the direct.
		/// </summary>
		/// <value>The direct.</value>
		public double Direct { get { return this._direct; } set { this._direct = value; } }
		/// <summary>
		/// Gets or sets the indirect.
		/// </summary>
		/// <value>The indirect.</value>
		public double Indirect { get { return this._indirect; } set { this._indirect = value; } }

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		/// <value>The width.</value>
		public double Width
		{
			get
			{
				// Any orientation other than Horizontal is treated as vertical, so the width is
				// the Indirect value.
				if (this.Orientation != Orientation.Horizontal)
				{
					return this.Indirect;
				}
				else
				{
					return this.Direct;
				}
			}
			set
			{
				if (this.Orientation == Orientation.Horizontal)
				{
					this.Direct = value;
				}
				else
				{
					this.Indirect = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		/// <value>The height.</value>
		public double Height
		{
			get
			{
				if (this.Orientation == Orientation.Horizontal)
				{
					return this.Indirect;
				}
				else
				{
					return this.Direct;
				}
			}
			set
			{
				// This must mirror the Height getter. If the two disagree, a value set here would
				// read back from the other field.
				if (this.Orientation != Orientation.Horizontal)
				{
					this.Direct = value;
				}
				else
				{
					this.Indirect = value;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientedSize"/> structure.
		/// </summary>
		/// <param name="orientation">The Orientation for this structure</param>
		public OrientedSize(Orientation orientation)
			: this(orientation, 0.0, 0.0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientedSize"/> structure.
		/// </summary>
		/// <param name="orientation">The Orientation for this structure</param>
		/// <param name="width">The width</param>
		/// <param name="height">The height</param>
		public OrientedSize(Orientation orientation, double width, double height)
		{
			// Orientation is assigned first because the Width and Height setters read it to choose
			// a field. Example: Vertical with width 10 and height 20 gives Direct 20 and Indirect
			// 10.
			this._orientation = orientation;
			// A struct constructor must assign every field before it calls property setters on
			// this. The zeros satisfy that rule; the setters below then overwrite them.
			this._direct = 0.0;
			this._indirect = 0.0;

			this.Width = width;
			this.Height = height;
		}
	}
}
