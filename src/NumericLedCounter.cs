/*
 * A Windows Forms user control that wraps a NumericLed display and a Timer, adding one to the
 * displayed value on every tick until Stop is set. The appearance properties pass straight through
 * to the inner display, and some of them silently ignore values outside a fixed range. Click and
 * mouse events from the inner display are raised again from this control with new empty EventArgs.
 * A designer hides several inherited properties from the property grid, and the IFlashTrackInfo
 * implementation sets the slider ranges that the property editors use.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using GALDALOR.Instruments.Common;

namespace GALDALOR.Instruments.NumericLed
{
	/// <summary>
	/// A numeric LED display that counts upward on a timer.
	/// </summary>
	[DefaultEvent("Click"),Description("NumericLed Counter Control"),ToolboxBitmapAttribute(typeof(NumericLedCounter)), Designer(typeof(NumericLedCounterDesigner))] 
	public class NumericLedCounter : System.Windows.Forms.UserControl, IFlashTrackInfo
	{
		private NumericLed numericLed1;
		/// <summary>
		/// Created enabled in InitializeComponent with no Interval set, so it runs at the WinForms
		/// default of 100 ms and counting starts as soon as the control is constructed; Stop is the
		/// only switch shown.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		#region Event Declarations
		/// <summary>
		/// These declarations hide the inherited Control events of the same names, so subscribers
		/// using this type receive only what the Fire methods raise from the inner display's
		/// handlers.
		/// </summary>
		[Category("Actions"),Description("Occurs when the control is clicked.")] public event EventHandler Click;
		[Category("Mouse"),Description("Occurs when a mouse button is pressed.")] public event EventHandler MouseDown;
		[Category("Mouse"),Description("Occurs when the mouse enters the visible part of the control.")] public event EventHandler MouseEnter;
		[Category("Mouse"),Description("Occurs when the mouse remains stationary inside of the control for an amount of time.")] public event EventHandler MouseHover;
		[Category("Mouse"),Description("Occurs when the mouse leaves the visible part of the control.")] public event EventHandler MouseLeave;
		[Category("Mouse"),Description("Occurs when the mouse is moved.")] public event EventHandler MouseMove;
		[Category("Mouse"),Description("Occurs when a mouse button is released.")] public event EventHandler MouseUp;
		/// <summary>
		/// The null check skips raising when nothing is subscribed; being internal, other code in
		/// the assembly can raise these events as well.
		/// </summary>
		internal void FireClick(EventArgs e){if (Click != null)Click(this,e);}
		internal void FireMouseDown(EventArgs e){if (MouseDown != null)MouseDown(this,e);}
		internal void FireMouseEnter(EventArgs e){if (MouseEnter != null)MouseEnter(this,e);}
		internal void FireMouseHover(EventArgs e){if (MouseHover != null)MouseHover(this,e);}
		internal void FireMouseLeave(EventArgs e){if (MouseLeave != null)MouseLeave(this,e);}
		internal void FireMouseMove(EventArgs e){if (MouseMove != null)MouseMove(this,e);}
		internal void FireMouseUp(EventArgs e){if (MouseUp != null)MouseUp(this,e);}
		#endregion

		public NumericLedCounter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns timer1, so disposing it stops and releases the timer;
			// numericLed1 sits in Controls and is disposed through base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Exposed Properties

		[Category("Appearance"),Description("The rendering quality for this control."),DefaultValue(SmoothingMode.Default)] public SmoothingMode SmoothingMode
		{
			get{return numericLed1.SmoothingMode;}
			set{numericLed1.SmoothingMode=value;}
		}

		[Category("Appearance"),Description("The color used to display segments that are turned on."),DefaultValue(typeof(Color),"Lime")] public Color OnColor
		{
			get{return numericLed1.OnColor;}
			set{numericLed1.OnColor=value;}
		}

		[Category("Appearance"),Description("The color used to display segments that are turned off."),DefaultValue(typeof(Color),"Green")] public Color OffColor
		{
			get{return numericLed1.OffColor;}
			set{numericLed1.OffColor=value;}
		}

		/// <summary>
		/// This hides Control.BackColor and forwards to the inner display, so the UserControl's own
		/// background color is never changed here; the default of 0,64,0 matches
		/// InitializeComponent.
		/// </summary>
		[Category("Appearance"),Description("The background color."),DefaultValue(typeof(Color),"0,64,0")] public Color BackColor
		{
			get{return numericLed1.BackColor;}
			set{numericLed1.BackColor=value;}
		}

		[Category("Appearance"),Description("The border color."),DefaultValue(typeof(Color),"Black")] public Color BorderColor
		{
			get{return numericLed1.BorderColor;}
			set{numericLed1.BorderColor=value;}
		}

		[Category("Appearance"),Description("The line style used to render the outline of this object."),DefaultValue(BevelTypeEnum.OuterIn)] public BevelTypeEnum BorderType
		{
			get{return numericLed1.BorderType;}
			set{numericLed1.BorderType=value;}
		}

		[Category("Appearance"),Description("The border width."),DefaultValue(2),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor))] public int BorderWidth
		{
			get{return numericLed1.BorderWidth;}
			set{numericLed1.BorderWidth=value;}
		}

		/// <summary>
		/// Maps to the inner BackPicture; the designer removes the inherited BackgroundImage, so
		/// only this spelling is shown in the grid.
		/// </summary>
		[Category("Appearance"),Description("The image object used to render the background of the control."),DefaultValue(typeof(Image),"greendecimal.bmp")] public Image BackGroundImage
		{
			get{return numericLed1.BackPicture;}
			set{numericLed1.BackPicture=value;}
		}

		[Category("Appearance"),Description("The horizontal spacing of the digits."),DefaultValue(3),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor))] public int Spacing
		{
			get{return numericLed1.Spacing;}
			set
			{
				// Values outside 0..100 are dropped without error, e.g. setting 150 leaves the
				// previous spacing; the grid slider only offers 0..10 because Configure has no
				// case for this name.
				if (value>=0 && value<=100)numericLed1.Spacing=value;
			}
		}

		[Category("Appearance"),Description("The digit segment width."),DefaultValue(2),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor))] public int SegmentWidth
		{
			get{return numericLed1.SegmentWidth;}
			set
			{
				if (value>=0 && value<=100)numericLed1.SegmentWidth=value;
			}
		}

		[Category("Appearance"),Description("The spacing between segments."),DefaultValue(1),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor))] public int SegmentSeparation
		{
			get{return numericLed1.SegmentSeparation;}
			set{numericLed1.SegmentSeparation=value;}
		}

		[Category("Appearance"),Description("The number of digits displayed."),DefaultValue(6),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor))] public int Digits
		{
			get{return numericLed1.Digits;}
			set
			{
				// The allowed range is 0 to 20 digits; 21 or -1 is ignored and the old count
				// stays.
				if (value>=0 && value<=20)numericLed1.Digits=value;
			}
		}

		[Category("Appearance"),Description("The value displayed by the numericLed."),DefaultValue(0.0),Editor(typeof(FlashTrackBarValueEditor),typeof(System.Drawing.Design.UITypeEditor)),Bindable(true)] public double Value
		{
			get{return numericLed1.Value;}
			// Not range-checked, and timer1_Tick writes through this same inner property, so a
			// value set here becomes the starting point for further counting.
			set{numericLed1.Value=value;}
		} 
		/// <summary>
		/// Starts false, which agrees with timer1 being enabled at startup.
		/// </summary>
		bool _stop;
		[Category("Behavior"),Description("Stops the NumericLedCounter."),DefaultValue(false)] public bool Stop
		{
			get{return _stop;}
			set
			{
				// Setting false re-enables the timer and counting resumes from the current Value,
				// which is not reset.
				_stop=value;if(_stop)
				{
					timer1.Enabled = false;
				}
				else
				{
					timer1.Enabled = true;
				}
			}
		}
		#endregion

		#region FlashTrack

		/// <summary>
		/// A 0..10 range with the value shown is set first, and three names then narrow it, e.g.
		/// "BorderWidth" gives 0..3; every other context, such as "Spacing" or "Digits", keeps
		/// 0..10.
		/// </summary>
		void IFlashTrackInfo.Configure(string context,FlashTrackBar bar) 
		{
			bar.Min=0;
			bar.Max=10;
			bar.ShowValue=true;
			if (context=="BorderWidth") {bar.Min=0;bar.Max=3;}
			if (context=="SegmentWidth") {bar.Min=0;bar.Max=7;}
			if (context=="SegmentSeparation") {bar.Min=0;bar.Max=5;}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NumericLedCounter));
			this.numericLed1 = new GALDALOR.Instruments.NumericLed.NumericLed();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// numericLed1
			// 
			this.numericLed1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.numericLed1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.numericLed1.BackPicture = ((System.Drawing.Image)(resources.GetObject("numericLed1.BackPicture")));
			this.numericLed1.BorderType = GALDALOR.Instruments.Common.BevelTypeEnum.OuterIn;
			this.numericLed1.Location = new System.Drawing.Point(0, 0);
			this.numericLed1.Name = "numericLed1";
			this.numericLed1.OffColor = System.Drawing.Color.Green;
			this.numericLed1.OnColor = System.Drawing.Color.Lime;
			this.numericLed1.SegmentWidth = 2;
			this.numericLed1.Size = new System.Drawing.Size(120, 40);
			this.numericLed1.Spacing = 3;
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
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// NumericLedCounter
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.numericLed1);
			this.Name = "NumericLedCounter";
			this.Size = new System.Drawing.Size(120, 40);
			this.ResumeLayout(false);

		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Reads the inner double value and writes it back plus one, so a fractional value
			// keeps its fraction, e.g. 5.5 becomes 6.5.
			numericLed1.Value++;
		}

		private void numericLed1_Click(object sender, System.EventArgs e)
		{
			FireClick(new EventArgs());
		}

		private void numericLed1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The MouseEventArgs with button and position is replaced by an empty EventArgs, and
			// this control becomes the sender; the other mouse handlers below follow the same
			// pattern.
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

	}
	
	#region ControlDesigner
	public class NumericLedCounterDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		#region PostFilterProperties
		
		/// <summary>
		/// The base filter runs first so it builds the full property list, and the names are then
		/// taken out of that result, hiding them from the property grid for this control.
		/// </summary>
		protected override void PostFilterProperties(System.Collections.IDictionary Properties)
		{
			base.PostFilterProperties(Properties);

			string [] removeProperties = {"Font", "BackgroundImage", "ForeColor", "RightToLeft", "TabStop", "TabIndex", "CausesValidation","Enabled","AutoScrollMargin","AutoScrollMinSize"}; 

			foreach(string s in removeProperties)
			{
				Properties.Remove(s);
			}
		}
		#endregion
	}
	#endregion

}
