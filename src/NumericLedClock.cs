/*
 * Shows a time of day as hours, minutes and seconds on an embedded NumericLed child, which does
 * all the drawing. Most appearance properties pass straight through to that child. A one-second
 * timer writes DateTime.Now into Time, and the Time setter formats the text the child shows. The
 * child's click and mouse events are re-raised as this control's own events.
 * IFlashTrackInfo.Configure sets the slider ranges for the properties whose editor is a
 * FlashTrackBar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using GALDALOR.Instruments.Common;

namespace GALDALOR.Instruments.NumericLed
{
	[ToolboxBitmap(typeof(GALDALOR.Instruments.NumericLed.NumericLedClock))]
	[Description("Alpha-Numeric Led Clock Control"),DefaultEvent("Click"),DesignerAttribute(typeof(GALDALOR.Instruments.NumericLed.NumericLedClockDesigner))]
	public class NumericLedClock : System.Windows.Forms.UserControl, GALDALOR.Instruments.Common.IFlashTrackInfo
	{
		/// <summary>
		/// Child control that renders the digits; its Text is rewritten by the Time setter.
		/// </summary>
		private NumericLed numericLed1;
		/// <summary>
		/// Ticks every 1000 ms while enabled and sets Time to DateTime.Now; UsesCurrentTime turns
		/// it on and off.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		[Category("Action"), Description("Occurs when the control is clicked.")]
		public event System.EventHandler Click;
		[Category("Mouse"), Description("Occurs when a mouse button is pressed.")]
		public event System.EventHandler MouseDown;
		[Category("Mouse"), Description("Occurs when the mouse enters the visible part of the control.")]
		public event System.EventHandler MouseEnter;
		[Category("Mouse"), Description("Occurs when the mouse remains stationary inside of the control for an amount of time.")]
		public event System.EventHandler MouseHover;
		[Category("Mouse"), Description("Occurs when the mouse leaves the visible part of the control.")]
		public event System.EventHandler MouseLeave;
		[Category("Mouse"), Description("Occurs when the mouse is moved.")]
		public event System.EventHandler MouseMove;
		[Category("Mouse"), Description("Occurs when a mouse button is released.")]
		public event System.EventHandler MouseUp;
 
		/// <summary>
		/// Each Fire method raises its event only if a handler is attached, so a click with no
		/// subscribers does nothing.
		/// </summary>
		internal void FireClick(System.EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		internal void FireMouseDown(System.EventArgs e)
		{
			if (MouseDown != null)
				MouseDown(this, e);
		}

		internal void FireMouseEnter(System.EventArgs e)
		{
			if (MouseEnter != null)
				MouseEnter(this, e);
		}

		internal void FireMouseHover(System.EventArgs e)
		{
			if (MouseHover != null)
				MouseHover(this, e);
		}

		internal void FireMouseLeave(System.EventArgs e)
		{
			if (MouseLeave != null)
				MouseLeave(this, e);
		}

		internal void FireMouseMove(System.EventArgs e)
		{
			if (MouseMove != null)
				MouseMove(this, e);
		}

		internal void FireMouseUp(System.EventArgs e)
		{
			if (MouseUp != null)
				MouseUp(this, e);
		}





		// Properties  :

		//Defines the smoothing mode of the Led character.
		[		 
		 DefaultValue(SmoothingMode.Default),
		 Category("Appearance"), Description("The rendering quality for this control.")
		]		
		public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get { return numericLed1.SmoothingMode; }
			set { numericLed1.SmoothingMode = value; }
		}
		
		#region NumericLed Properties

		[		 
		 DefaultValue(typeof(Color),"White"),
		 Category("Appearance"), Description("The color used to display segments that are turned on")
		]		
		public Color OnColor
		{
			get	{ return numericLed1.OnColor;	}
			set	{ numericLed1.OnColor =value; }
		}

		[		 
		 DefaultValue(typeof(Color),"FireBrick"),
		 Category("Appearance"), Description("The color used to display segments that are turned off.")
		]		
		public Color OffColor
		{
			get	{ return numericLed1.OffColor;	}
			set	{ numericLed1.OffColor =value; }
		}

		[
		 DefaultValue(typeof(Color),"0,0,64"),
		 Category("Appearance"),	Description("The background color.")
		]		
		public new Color BackColor
		{
			get	{ return numericLed1.BackColor;	}
			set	{ numericLed1.BackColor =value; }
		}

		[		 
		 DefaultValue(typeof(Color),"White"),
		 Category("Appearance"), Description("The border color.")
		]		
		public Color BorderColor
		{
			get	{ return numericLed1.BorderColor;	}
			set	{ numericLed1.BorderColor = value;}
		}			

	
		/// <summary>
		/// The FlashTrackBar editor gets its slider range from Configure, here 0 to 3.
		/// </summary>
		[
		 Editor(typeof(FlashTrackBarValueEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 DefaultValue(1),
		 Category("Appearance"), Description("The border width.")
		]		
		public int BorderWidth
		{	get	{ return numericLed1.BorderWidth;	}
			set	{ numericLed1.BorderWidth =	value;}
		}

		[
		 Category("Appearance"),Description("The image object used to render the background of the control.")
		]		
		public Image BackGroundImage
		{
			get	{ return numericLed1.BackPicture;	}
			set	{ numericLed1.BackPicture =	value;}
		}	
		#endregion
		
		[
		 DefaultValue(2),
		 Category("Appearance"),
		 Editor(typeof(FlashTrackBarValueEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Description("The horizontal spacing of the digits.")
		]		
		public int Spacing
		{
			get	{   return numericLed1.Spacing; }
			// Values outside 0 to 100 are ignored without an error and the old spacing is kept.
			set	
			{	if ( value>=0 && value<=100)
					numericLed1.Spacing = value; 
			}
			
		}

		[
		 DefaultValue(3),
		 Category("Appearance"),
		 Editor(typeof(FlashTrackBarValueEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Description("The digit segment width.")
		]		
		public int SegmentWidth
		{
			get	{   return numericLed1.SegmentWidth; }
			// As with Spacing, a value outside 0 to 100 is ignored.
			set	{	if (value>=0 && value<=100)
					numericLed1.SegmentWidth =	value; 
			}
		}

		[
		 DefaultValue(1),
		 Category("Appearance"),
		 Editor(typeof(FlashTrackBarValueEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Description("The spacing between segments.")
		]		
		public int SegmentSeparation
		{
			get	{   return numericLed1.SegmentSeparation; }
			// Unlike Spacing and SegmentWidth, any value is passed on to the child unchecked.
			set	{  numericLed1.SegmentSeparation = value; }
		}
		
		[
		 DefaultValue(6),
		 Category("Appearance"),
		 Description("The number of digits displayed.")
		]		
		public int Digits
		{
			get	{   return numericLed1.Digits; }
			set	
			{	if (value>=0 && value<=20) //Max of 20 digits. 
					numericLed1.Digits =	value; 
			}
		}

		




		/// <summary>
		/// Starts true to match timer1, which InitializeComponent enables.
		/// </summary>
		private bool _usesCurrentTime=true;
		/// <summary>
		/// Holds zero ticks until the first assignment, either from the timer or from a caller.
		/// </summary>
		private DateTime _time= new DateTime(0);
		
		[
		 Browsable(false),
		 Category("Appearance"),
		 Description("The current date and time displayed")
		]		
		public DateTime Time
		{
			get	{   return _time;	}
			set	
			{	
				// The stored value keeps the full 24-hour time; only the displayed text is
				// converted to 12-hour form.
				_time =	value; 

				// Update Numeric Clock Display
				int hours = _time.Hour;
				
				// In 12-hour mode, hours 13 to 23 lose 12, so 13:05:09 shows as " 1:05:09"; hour
				// 12 is not over 12 and stays 12.
				if ( !UsesMilitaryTime && _time.Hour>12 )
					hours -= 12;
				// Midnight hour 0 shows as 12 in 12-hour mode, so 00:30:00 becomes 12:30:00.
				if ( !UsesMilitaryTime && hours==0 )
					hours = 12;
				// Hours are padded to width 2 with a leading space, and minutes and seconds always
				// have two digits.
				numericLed1.Text = String.Format("{0,2:D1}:{1,2:D2}:{2,2:D2}",hours,_time.Minute,_time.Second);
			}
		}
	
		private bool _usesMilitaryTime=false;
		
		[
		 Category("Appearance"),
		 Description("The current military time displayed on the numericLed")
		]		
		public bool UsesMilitaryTime
		{
			get	{   return _usesMilitaryTime;	}
			set	
			{	
				// Changing the mode doesn't redraw anything; it takes effect at the next Time
				// assignment, normally the next timer tick.
				_usesMilitaryTime =	value;
			}
		}

		[
		 DefaultValue(true),
		 Category("Appearance"),
		 Description("The current time displayed on the numericLed")
		]		

		public bool UsesCurrentTime
		{
			get	{   return _usesCurrentTime;	}
			set	{	_usesCurrentTime = value; 
					// With the timer off, the display keeps the last time until a caller sets
					// Time.
					timer1.Enabled = _usesCurrentTime;
			}
		}



		



		//Sets the flashtrackbar range for each property.
		void IFlashTrackInfo.Configure(string context, FlashTrackBar bar)
		{
			// Any context not named below, such as Spacing, gets the default range 0 to 10.
			bar.Min=0;
			bar.Max=10;
			bar.ShowValue=true;
			if ( context == "BorderWidth" )
			{
				bar.Min=0;
				bar.Max=3;
			}

			if ( context == "SegmentWidth" )
			{
				bar.Min=0;
				bar.Max=7;
			}

			if ( context == "SegmentSeparation" ){
				bar.Min=0;
				bar.Max=5;
			}
		}

		public NumericLedClock()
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
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NumericLedClock));
			this.numericLed1 = new NumericLed();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// numericLed1
			// 
			this.numericLed1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.numericLed1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.numericLed1.BackPicture = ((System.Drawing.Image)(resources.GetObject("numericLed1.BackPicture")));
			this.numericLed1.BorderColor = System.Drawing.Color.White;
			this.numericLed1.BorderType = GALDALOR.Instruments.Common.BevelTypeEnum.Inset;
			this.numericLed1.BorderWidth = 1;
			this.numericLed1.DisplayMode = GALDALOR.Instruments.Common.NumericLedDisplayMode.Character;
			this.numericLed1.Location = new System.Drawing.Point(0, 0);
			this.numericLed1.Name = "numericLed1";
			this.numericLed1.OffColor = System.Drawing.Color.Firebrick;
			this.numericLed1.OnColor = System.Drawing.Color.White;
			this.numericLed1.Size = new System.Drawing.Size(112, 32);
			this.numericLed1.Text = "12:00:00";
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
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// NumericLedClock
			// 
			this.Controls.Add(this.numericLed1);
			this.Name = "NumericLedClock";
			this.Size = new System.Drawing.Size(112, 32);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Assigning through the property, not the field, is what reformats and updates the
		/// display.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{	Time = DateTime.Now; 	}

		#region Scope Event Handlers
		private void numericLed1_Click(object sender, System.EventArgs e)
		{
			FireClick(new EventArgs() );
		}

		/// <summary>
		/// Mouse handlers pass on a new plain EventArgs, so the button and position from
		/// MouseEventArgs don't reach subscribers.
		/// </summary>
		private void numericLed1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseDown(new EventArgs());		}

		private void numericLed1_MouseEnter(object sender, System.EventArgs e)
		{
			FireMouseEnter( new EventArgs());		}

		private void numericLed1_MouseHover(object sender, System.EventArgs e)
		{
			FireMouseHover( new EventArgs() );		}


		private void numericLed1_MouseLeave(object sender, System.EventArgs e)
		{
			FireMouseLeave( new EventArgs());		}


		private void numericLed1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseMove( new EventArgs() );		}

		private void numericLed1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FireMouseUp( new EventArgs());		}
		#endregion
	}



}
