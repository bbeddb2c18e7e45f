using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using GALDALOR.Instruments.Common;
using Design=System.Drawing.Design;

namespace GALDALOR.Instruments.NumericLed
{
	/// <summary>
	/// Alpha-Numeric temperature display, alternating between Celsius and Fahrenheit values
	/// </summary>
	[DefaultEvent("Click")]
	[Designer(typeof(TemperatureDisplayDesigner))]
	[ToolboxBitmap(typeof(TemperatureDisplay))]
	[Description("Alpha-Numeric Temperature Display")]
	public class TemperatureDisplay : System.Windows.Forms.UserControl, IFlashTrackInfo
	{

		#region " Events "
		#region " Click "
		[Category("Action")]
		[Description("Occurs when the control is clicked.")]
		public event EventHandler Click;
		internal void FireClick(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (Click != null)
				Click(this,e);
		}
		#endregion
		#region " MouseDown "
		[Category("Mouse")]
		[Description("Occurs when a mouse button is pressed.")]
		public event EventHandler MouseDown;
		internal void FireMouseDown(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseDown != null)
				MouseDown(this,e);
		}
		#endregion
		#region " MouseEnter "
		[Category("Mouse")]
		[Description("Occurs when the mouse enters the visible part of the control.")]
		public event EventHandler MouseEnter;
		internal void FireMouseEnter(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseEnter != null)
				MouseEnter(this,e);
		}
		#endregion
		#region " MouseHover "
		[Category("Mouse")]
		[Description("Occurs when the mouse remains stationary inside of the control for an amount of time.")]
		public event EventHandler MouseHover;
		internal void FireMouseHover(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseHover != null)
				MouseHover(this,e);
		}
		#endregion
		#region " MouseLeave "
		[Category("Mouse")]
		[Description("Occurs when the mouse leaves the visible part of the control.")]
		public event EventHandler MouseLeave;
		internal void FireMouseLeave(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseLeave != null)
				MouseLeave(this,e);
		}
		#endregion
		#region " MouseMove "
		[Category("Mouse")]
		[Description("Occurs when the mouse is moved.")]
		public event EventHandler MouseMove;
		internal void FireMouseMove(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseMove != null)
				MouseMove(this,e);
		}
		#endregion
		#region " MouseUp "
		[Category("Mouse")]
		[Description("Occurs when a mouse button is released.")]
		public event EventHandler MouseUp;
		internal void FireMouseUp(EventArgs e)
		{
			//verify the event is not null (e.g. controls with no subscribers)
			if (MouseUp != null)
				MouseUp(this,e);
		}
		#endregion
		#endregion


    #region " Private Members "
    /// <summary>
    /// This child fills the whole control at (0,0), 112 x 32, and is anchored on all sides. Mouse
    /// input therefore reaches it rather than the UserControl, which is why its events are
    /// forwarded below.
    /// </summary>
    private NumericLed numericLed1;

    private Container components = null;
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// Selects which unit the next tick shows: 0 for Fahrenheit, 1 for Celsius.
    /// </summary>
    private int _count = 0;
		/// <summary>
		/// These initial values are already consistent with each other: 75.1 F is about 23.9 C.
		/// </summary>
		private double _fahrenheit = 75.1;
		private double _celsius = 23.9;


    #endregion
		/// <summary>
		///Creates an Alpha-Numeric Temperature Display
		/// </summary>
		public TemperatureDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The timer was created with this container, so disposing it also disposes the
					// timer and stops further ticks. The child LED is disposed through the
					// Controls collection in base.Dispose.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region "Component Designer generated code"
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.numericLed1 = new GALDALOR.Instruments.NumericLed.NumericLed();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// numericLed1
			// 
			this.numericLed1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.numericLed1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.numericLed1.BackPicture = null;
			this.numericLed1.BorderType = GALDALOR.Instruments.Common.BevelTypeEnum.Sunken;
			this.numericLed1.DisplayMode = GALDALOR.Instruments.Common.NumericLedDisplayMode.Normal;
			this.numericLed1.Location = new System.Drawing.Point(0, 0);
			this.numericLed1.Name = "numericLed1";
			this.numericLed1.OffColor = System.Drawing.Color.Chocolate;
			this.numericLed1.OnColor = System.Drawing.Color.White;
			this.numericLed1.Size = new System.Drawing.Size(112, 32);
			this.numericLed1.Text = "77.2 F";
			this.numericLed1.Click += new System.EventHandler(this.numericLed1_Click);
			this.numericLed1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseUp);
			this.numericLed1.MouseEnter += new System.EventHandler(this.numericLed1_MouseEnter);
			this.numericLed1.MouseHover += new System.EventHandler(this.numericLed1_MouseHover);
			this.numericLed1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseMove);
			this.numericLed1.MouseLeave += new System.EventHandler(this.numericLed1_MouseLeave);
			this.numericLed1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseDown);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// TemperatureDisplay
			// 
			this.Controls.Add(this.numericLed1);
			this.Name = "TemperatureDisplay";
			this.Size = new System.Drawing.Size(112, 32);
			this.ResumeLayout(false);

		}
		#endregion

    #region " Properties "
		/// <summary>
		/// The rendering quality for this control.
		/// </summary>
		[DefaultValue(SmoothingMode.Default)]
		[Category("Appearance")]
		[Description("The rendering quality for this control.")]
		public SmoothingMode SmoothingMode
		{
			get 
			{ 
				return this.numericLed1.SmoothingMode; 
			}
			set 
			{ 
				this.numericLed1.SmoothingMode = value; 
			}
		}


		/// <summary>
		/// The color used to display segments that are turned on
		/// </summary>
		[DefaultValue(typeof(Color),"White")]
		[Category("Appearance")]
		[Description("The color used to display segments that are turned on.")]
		public Color OnColor
    {
      get
      {
        return numericLed1.OnColor;
      }
			set
			{
				numericLed1.OnColor = value;
			}
    }

		/// <summary>
		/// The color used to display segments that are turned off
		/// </summary>
		[DefaultValue(typeof(Color),"Chocolate")]
		[Category("Appearance")]
		[Description("The color used to display segments that are turned off.")]
		public Color OffColor
    {
      get
      {
        return numericLed1.OffColor;
      }
			set
			{
				numericLed1.OffColor = value;
			}
    }

		/// <summary>
		/// The background color
		/// </summary>
    [DefaultValue(typeof(Color),"192,64,0")]
    [Category("Appearance")]
    [Description("The background color.")]
    public new Color BackColor
    {
      // This property hides Control.BackColor with new. Code holding a Control or UserControl
      // reference reads and sets the container's own colour, not the LED's.
      get
      {
        return numericLed1.BackColor;
      }
			set
			{
				numericLed1.BackColor = value;
			}
    }

		/// <summary>
		/// The border color
		/// </summary>
    [DefaultValue(typeof(Color),"Black")]
    [Category("Appearance")]
    [Description("The border color.")]
    public Color BorderColor
    {
      get
      {
        return numericLed1.BorderColor;
      }
			set
			{
				numericLed1.BorderColor = value;
			}
    }

		/// <summary>
		/// The border may have a line style - otherwise none is rendered
		/// </summary>
    [DefaultValue(BevelTypeEnum.Sunken)]
    [Category("Appearance")]
    [Description("The line style used to render the outline of this object.")]
    public BevelTypeEnum BorderType
    {
      get
      {
        return numericLed1.BorderType;
      }
			set
			{
				numericLed1.BorderType = value;
			}
    }

		/// <summary>
		/// The width in pixels of the border
		/// </summary>
    [DefaultValue(2)]
    [Category("Appearance")]
    [Description("The border width.")]
    [Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
    public int BorderWidth
    {
      get
      {
        return numericLed1.BorderWidth;
      }
			set
			{
				numericLed1.BorderWidth = value;
			}
    }

		/// <summary>
		/// The image used to render the background
		/// </summary>
    [DefaultValue(typeof(Image),"OrangeLED")]
    [Category("Appearance")]
    [Description("The image object used to render the background of the control.")]
    public Image BackGroundImage
    {
      get
      {
        return numericLed1.BackPicture;
      }
			set
			{
				numericLed1.BackPicture = value;
			}
    }

		/// <summary>
		/// The spacing between digits
		/// </summary>
    [DefaultValue(2)]
    [Category("Appearance")]
    [Description("The horizontal spacing of the digits.")]
		[Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
    public int Spacing
    {
      get
      {
        return numericLed1.Spacing;
      }
			set
			{
				// Values outside 0 to 100 are ignored silently, so the previous spacing stays and
				// no exception is raised.
				if (value >= 0 && value <= 100)
					numericLed1.Spacing = value;
			}
    }

		/// <summary>
		/// The digit segment width in pixels
		/// </summary>
    [DefaultValue(3)]
    [Category("Appearance")]
    [Description("The digit segment width.")]
		[Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
    public int SegmentWidth
    {
      get
      {
        return numericLed1.SegmentWidth;
      }
			set
			{
				// Values outside 0 to 100 are ignored silently, as for Spacing.
				if (value >= 0 && value <= 100)
					numericLed1.SegmentWidth = value;
			}
    }

		/// <summary>
		/// The separation in pixels between segments
		/// </summary>
    [DefaultValue(1)]
    [Category("Appearance")]
    [Description("The spacing between segments.")]
		[Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
    public int SegmentSeparation
    {
      get
      {
        return numericLed1.SegmentSeparation;
      }
			set
			{
				numericLed1.SegmentSeparation = value;
			}
    }

		/// <summary>
		/// The number of digits displayed
		/// </summary>
    [DefaultValue(6)]
    [Category("Appearance")]
		[Description("The number of digits displayed.")]
    public int Digits
    {
      get
      {
        return numericLed1.Digits;
      }
			set
			{
				// Values outside 0 to 20 are ignored silently.
				if (value >= 0 && value <= 20)
					numericLed1.Digits = value;
			}
    }

    #endregion
		#region "Fahrenheit/Celsius"

		/// <summary>
		///  The Fahrenheit temperature displayed
		/// </summary>
		[Category("Appearance")]
		[Description("The Fahrenheit value displayed")]
		[Bindable(true)]
		[Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		public double Fahrenheit
		{
			get
			{
				return _fahrenheit;
			}
			set
			{
				_fahrenheit = value;
				// Keeps Celsius in step with Fahrenheit. For example, 75.1 F gives (75.1 - 32) * 5
				// / 9 = 23.944..., shown as 23.9 C. The readout changes only on the next timer
				// tick, up to 1.5 seconds later.
				_celsius = (_fahrenheit - 32.0) * 5.0 / 9.0;
			}
		}

		/// <summary>
		///  The Celsius temperature displayed
		/// </summary>
		[Category("Appearance")]
		[Description("The Celsius value displayed")]
		[Bindable(true)]
		[Editor(typeof(FlashTrackBarValueEditor),typeof(Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		public double Celsius
		{
			get
			{
				return _celsius;
			}
			set
			{
				_celsius = value;
				// Keeps Fahrenheit in step with Celsius. The round trip is not exact: 23.9 C gives
				// 32 + 1.8 * 23.9 = 75.02, not 75.1. For example, 100 C gives 212 F.
				_fahrenheit = 32.0 + 1.8 * _celsius;
			}
		}


		#endregion
		#region " IFlashTrackInfo implementation"
		void IFlashTrackInfo.Configure(string context, FlashTrackBar bar)
		{
			//Set some default display values
			bar.Min = 0.0;
			// These are the slider defaults for any context not matched below, such as Spacing or
			// Digits. The context strings must match the property names exactly to get their own
			// range.
			bar.Max = 10.0;
			bar.ShowValue = true;

			if (context == "BorderWidth")
			{
				bar.Min = 0.0;
				bar.Max = 3.0;
			}

			if (context == "SegmentWidth")
			{
				bar.Min = 0.0;
				bar.Max = 7.0;
			}

			if (context == "SegmentSeparation")
			{
				bar.Min = 0.0;
				bar.Max = 5.0;
			}

			// Both temperature properties share this range, even though it is applied to values in
			// different units.
			if (context == "Fahrenheit" || context == "Celsius")
			{
				bar.Min = -100.0;
				bar.Max = 212.0;
			}
		}
		#endregion
		#region "Private event handling code"

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// _count is only ever 0 or 1, so the readout alternates F, C, F, ... once per 1500 ms
			// tick. Until the first tick, the designer text "77.2 F" is shown rather than the
			// field values.
			switch(_count)
			{
				case 0:
					// "0.0" rounds to one decimal using the current culture, so the separator may
					// be a comma. For example, 23.944 becomes "23.9".
					numericLed1.Text = _fahrenheit.ToString("0.0") + " F";
					break;
				case 1:
					numericLed1.Text = _celsius.ToString("0.0") + " C";
					break;
			}
			// Wraps back to 0 after showing Celsius. A value other than 0 or 1 would match no case
			// and leave the text unchanged.
			_count++;
			if (_count > 1)
				_count = 0;
		}

		private void numericLed1_Click(object sender, System.EventArgs e)
		{
			// The event is raised again with this control as sender, so subscribers see the
			// TemperatureDisplay, not the inner LED.
			FireClick(new EventArgs());
		}

		/// <summary>
		/// The MouseEventArgs are replaced by an empty EventArgs, so subscribers receive no button
		/// or position.
		/// </summary>
		private void numericLed1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseDown(new EventArgs());
		}

		private void numericLed1_MouseEnter(object sender, System.EventArgs e)
		{
			FireMouseEnter(new EventArgs());
		}

		private void numericLed1_MouseHover(object sender, System.EventArgs e)
		{
			FireMouseHover(new EventArgs());
		}

		private void numericLed1_MouseLeave(object sender, System.EventArgs e)
		{
			FireMouseLeave(new EventArgs());
		}

		private void numericLed1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseMove(new EventArgs());
		}

		private void numericLed1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseUp(new EventArgs());
		}
		#endregion "Private event handling code"
	}

	#region "TemperatureDisplayDesigner class"
	/// <summary>
	/// Designer code for the TemperatureDisplay class.
	/// Hides a few properties that do not apply to this control
	/// </summary>
	public class TemperatureDisplayDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		protected override void PostFilterProperties(IDictionary Properties)
		{
			base.PostFilterProperties(Properties);
			// Removes these inherited properties from the designer's property grid. Removing a key
			// that is absent does nothing.
			foreach (string key in new string[] { "Font","BackgroundImage","ForeColor","RightToLeft","TabStop","TabIndex",
							"CausesValidation","Enabled","AutoScrollMargin","AutoScrollMinSize"} )
				Properties.Remove(key);
		}
	}
	#endregion "TemperatureDisplayDesigner class"
}
