/*
 * A Windows Forms control that hosts one NumericLed child and, once a second, switches the child's
 * text among the current time, a Fahrenheit reading and a Celsius reading. Most appearance
 * properties pass straight through to the child, and a few setters drop out-of-range values
 * without error. The child's click and mouse events are raised again from the outer control, so
 * subscribers see it as the sender. The Fahrenheit and Celsius properties keep each other in step.
 * A companion designer hides inherited properties from the property grid.
 */
namespace GALDALOR.Instruments.NumericLed {
    using System;
    using System.ComponentModel;
    using Collections = System.Collections;
    using System.Windows.Forms.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using Forms = System.Windows.Forms;
    using GALDALOR.Instruments.Common;


    /// <summary>
    /// The child fills the whole control: it has the same 152x32 size and is anchored on all four
    /// sides. So the child's colours, border and picture are what the user sees, not the
    /// UserControl's own.
    /// </summary>
    [Description("Alpha-Numeric Led Bank Sign")]
    [DefaultEvent("Click")]
    [Designer(typeof(LEDBankSignDesigner))]
    [ToolboxBitmap(typeof(LEDBankSign))]
    public class LEDBankSign : Forms.UserControl, IFlashTrackInfo {

        /// <summary>
        /// Set up in InitializeComponent with a 1000 ms interval. Its components container owns it,
        /// so Dispose stops the ticks.
        /// </summary>
        private Forms.Timer timer1;
        private IContainer components;
        private NumericLed numericLed1;
    
        /// <summary>
        /// Chooses what the next tick shows: 0 is the time, 1 is Fahrenheit, 2 is Celsius.
        /// timer1_Tick wraps it back to 0 after 2.
        /// </summary>
        private int _count = 0;

        /// <summary>
        /// These two defaults agree: (75.1 - 32) * 5 / 9 = 23.94..., which rounds to 23.9. The
        /// initializers don't link them, though; only the property setters recompute one from the
        /// other.
        /// </summary>
        private double _fahrenheit = 75.1;

        private double _celsius = 23.9;

        /// <summary>
        /// Holds DateTime tick zero until the first time tick overwrites it with DateTime.Now.
        /// </summary>
        private DateTime _time = new DateTime(0);

        public LEDBankSign() {
            InitializeComponent();

            // The first Tick arrives about a second after construction and shows the time. Until
            // then the child keeps its initial text.
            this.timer1.Start();
        }

        #region Control event wrappers
        //------------------------------

        [Description("Occurs when the control is clicked.")]
        [Category("Action")]
        public new event EventHandler Click;
        /// <summary>
        /// Like Click, each mouse event here hides the inherited one and is declared as a plain
        /// EventHandler. The X, Y and button data from the child's MouseEventArgs are not passed
        /// on.
        /// </summary>
        [Category("Mouse")]
        [Description("Occurs when a mouse button is pressed.")]
        public new event EventHandler MouseDown;
        [Category("Mouse")]
        [Description("Occurs when the mouse enters the visible part of the control.")]
        public new event EventHandler MouseEnter;
        [Category("Mouse")]
        [Description("Occurs when the mouse remains stationary inside of the control for an amount of time.")]
        public new event EventHandler MouseHover;
        [Category("Mouse")]
        [Description("Occurs when the mouse leaves the visible part of the control.")]
        public new event EventHandler MouseLeave;
        [Category("Mouse")]
        [Description("Occurs when the mouse is moved.")]
        public new event EventHandler MouseMove;
        [Category("Mouse")]
        [Description("Occurs when a mouse button is released.")]
        public new event EventHandler MouseUp;

        //------------------------------

        internal void FireClick(EventArgs e) {
            // Raises the event only when a handler is attached. The sender is this control, not
            // numericLed1.
            if (this.Click != null) {
                this.Click(this, e);
            }
        }
        internal void FireMouseDown(EventArgs e) {
            if (this.MouseDown != null) {
                this.MouseDown(this, e);
            }
        }
        internal void FireMouseEnter(EventArgs e) {
            if (this.MouseEnter != null) {
                this.MouseEnter(this, e);
            }
        }
        internal void FireMouseHover(EventArgs e) {
            if (this.MouseHover != null) {
                this.MouseHover(this, e);
            }
        }
        internal void FireMouseLeave(EventArgs e) {
            if (this.MouseLeave != null) {
                this.MouseLeave(this, e);
            }
        }
        internal void FireMouseMove(EventArgs e) {
            if (this.MouseMove != null) {
                this.MouseMove(this, e);
            }
        }
        internal void FireMouseUp(EventArgs e) {
            if (this.MouseUp != null) {
                this.MouseUp(this, e);
            }
        }
        #endregion


        #region public properties

        //------------------------------
        [DefaultValue(SmoothingMode.Default)]
        [Category("Appearance")]
        [Description("The rendering quality for this control.")]
        public SmoothingMode SmoothingMode {
            get {
                return numericLed1.SmoothingMode;
            }
            set {
                numericLed1.SmoothingMode = value;
            }
        }
    
        [DefaultValue(typeof(Color), "White")]
        [Category("Appearance")]
        [Description("The color used to display segments that are turned on.")]
        public Color OnColor {
            get {
                return numericLed1.OnColor;
            }
            set {
                numericLed1.OnColor = value;
            }
        }
    
        [DefaultValue(typeof(Color), "64, 64, 64")]
        [Category("Appearance")]
        [Description("The color used to display segments that are turned off.")]
        public Color OffColor {
            get {
                return numericLed1.OffColor;
            }
            set {
                numericLed1.OffColor = value;
            }
        }
    
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The background color.")]
        public new Color BackColor {
            // Hides UserControl.BackColor and reads and writes the child's colour instead. The
            // outer control's own background stays as it is.
            get {
                return numericLed1.BackColor;
            }
            set {
                numericLed1.BackColor = value;
            }
        }
    
        [DefaultValue(typeof(Color), "Black")]
        [Category("Appearance")]
        [Description("The border color.")]
        public Color BorderColor {
            get {
                return numericLed1.BorderColor;
            }
            set {
                numericLed1.BorderColor = value;
            }
        }
    
        [DefaultValue(BevelTypeEnum.Bevel)]
        [Description("The line style used to render the outline of this object.")]
        [Category("Appearance")]
        public BevelTypeEnum BorderType {
            get {
                return numericLed1.BorderType;
            }
            set {
                numericLed1.BorderType = value;
            }
        }
    
        [Category("Appearance")]
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        [Description("The border width.")]
        [DefaultValue(2)]
        public int BorderWidth {
            get {
                return numericLed1.BorderWidth;
            }
            set {
                numericLed1.BorderWidth = value;
            }
        }
    
        [Category("Appearance")]
        [Description("The image object used to render the background of the control.")]
        [DefaultValue("[none]")]
        public Image BackGroundImage {
            // Differs in case from the inherited BackgroundImage, which the designer removes. This
            // one maps to the child's BackPicture.
            get {
                return numericLed1.BackPicture;
            }
            set {
                numericLed1.BackPicture = value;
            }
        }
    
        [DefaultValue(5)]
        [Description("The horizontal spacing of the digits.")]
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        public int Spacing {
            get {
                return numericLed1.Spacing;
            }
            set {
                // Values outside 0 to 100 are ignored, so the old spacing stays.
                if (value >= 0 && value <= 100) {
                    numericLed1.Spacing = value;
                }
            }
        }
    
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        [Description("The digit segment width.")]
        [DefaultValue(2)]
        public int SegmentWidth {
            get {
                return numericLed1.SegmentWidth;
            }
            set {
                // Same 0 to 100 check as Spacing; anything else leaves the width unchanged.
                if (value >= 0 && value <= 100) {
                    numericLed1.SegmentWidth = value;
                }
            }
        }
    
        [Description("The spacing between segments.")]
        [DefaultValue(1)]
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        [Category("Appearance")]
        public int SegmentSeparation {
            get {
                return numericLed1.SegmentSeparation;
            }
            set {
                // Unlike its neighbours, this setter has no range check. The value goes straight
                // to the child.
                numericLed1.SegmentSeparation = value;
            }
        }
    
        [Category("Appearance")]
        [Description("The number of digits displayed.")]
        [DefaultValue(6)]
        public int Digits {
            get {
                return numericLed1.Digits;
            }
            set {
                // Only 0 to 20 digits are accepted; other values are dropped without error.
                if (value >= 0 && value <= 20) {
                    numericLed1.Digits = value;
                }
            }
        }
    
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        [Description("The Fahrenheit value displayed")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [Bindable(true)]
        public double Fahrenheit {
            get {
                return this._fahrenheit;
            }
            set {
                // Only the stored values change; the display picks them up when the cycle next
                // reaches that reading, up to three seconds later. RefreshProperties.All makes the
                // property grid re-read Celsius.
                this._fahrenheit = value;
                // For example, 212 becomes (212 - 32) * 5 / 9 = 100. Multiplying before dividing
                // gives the same result here, because all the arithmetic is in double.
                this._celsius = (this._fahrenheit - 32)*5/9;
            }
        }
    
        [Description("The Celsius value displayed")]
        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [Editor(typeof(FlashTrackBarValueEditor), typeof(UITypeEditor))]
        public double Celsius {
            get {
                return this._celsius;
            }
            set {
                this._celsius = value;
    
                // 1.8 is 9/5, so -40 becomes 32 + 1.8 * -40 = -40, and 100 becomes 212.
                this._fahrenheit = 32 + 1.8 * this._celsius;
            }
        }
    
        #endregion

        /// <summary>
        /// components owns timer1, so disposing it stops the ticks. numericLed1 is in Controls and
        /// is disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.numericLed1 = new GALDALOR.Instruments.NumericLed.NumericLed();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // numericLed1
            // 
            this.numericLed1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numericLed1.BackColor = System.Drawing.Color.Black;
            this.numericLed1.BackPicture = null;
            this.numericLed1.DisplayMode = GALDALOR.Instruments.Common.NumericLedDisplayMode.Text;
            this.numericLed1.FixedDecimal = true;
            this.numericLed1.Location = new System.Drawing.Point(0, 0);
            this.numericLed1.Name = "numericLed1";
            this.numericLed1.OffColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.numericLed1.OnColor = System.Drawing.Color.White;
            this.numericLed1.SegmentWidth = 2;
            this.numericLed1.Size = new System.Drawing.Size(152, 32);
            this.numericLed1.Spacing = 5;
            this.numericLed1.Click += new System.EventHandler(this.numericLed1_Click);
            this.numericLed1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseUp);
            this.numericLed1.MouseEnter += new System.EventHandler(this.numericLed1_MouseEnter);
            this.numericLed1.MouseHover += new System.EventHandler(this.numericLed1_MouseHover);
            this.numericLed1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseMove);
            this.numericLed1.MouseLeave += new System.EventHandler(this.numericLed1_MouseLeave);
            this.numericLed1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericLed1_MouseDown);
            // 
            // LEDBankSign
            // 
            this.Controls.Add(this.numericLed1);
            this.Name = "LEDBankSign";
            this.Size = new System.Drawing.Size(152, 32);
            this.ResumeLayout(false);

        }
        #endregion
 
        /// <summary>
        /// Each tick shows one of three readings in turn, then advances _count. A full cycle takes
        /// three seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            switch (this._count) {
                case 0:
                    // The time is read fresh on each visit to this case. _time is never used
                    // between ticks.
                    this._time = DateTime.Now;
                    // Width 2 pads the hour with a leading space, so 9:05 shows as " 9:05". D2
                    // keeps the minutes at two digits, so 14:30 shows as "14:30". The hour is on a
                    // 24-hour clock.
                    numericLed1.Text = string.Format("{0,2:D1}:{1,2:D2}", this._time.Hour, this._time.Minute);
                    break;
                case 1: 
                    // Gives one decimal place, for example 75.1 becomes "75.1 F". ToString uses
                    // the current culture, so the separator may be a comma.
                    numericLed1.Text = this._fahrenheit.ToString("0.0") + " F";
                    break;
                case 2:
                    numericLed1.Text = this._celsius.ToString("0.0") + " C";
                    break;
            }

            // Wraps 0, 1, 2 back to 0, keeping _count inside the switch's cases.
            this._count++;
            if (this._count > 2) {
                this._count = 0;
            }
        }
    
        #region control events
    
        /// <summary>
        /// A new EventArgs is passed instead of the child's e.
        /// </summary>
        private void numericLed1_Click(object sender, EventArgs e) {
            this.FireClick(new EventArgs());
        }
    
        /// <summary>
        /// The MouseEventArgs is dropped here. Only the fact of the press reaches subscribers.
        /// </summary>
        private void numericLed1_MouseDown(object sender, Forms.MouseEventArgs e) {
            this.FireMouseDown(new EventArgs());
        }
    
        private void numericLed1_MouseEnter(object sender, EventArgs e) {
            this.FireMouseEnter(new EventArgs());
        }
    
        private void numericLed1_MouseHover(object sender, EventArgs e) {
            this.FireMouseHover(new EventArgs());
        }
    
        private void numericLed1_MouseLeave(object sender, EventArgs e) {
            this.FireMouseLeave(new EventArgs());
        }
    
        private void numericLed1_MouseMove(object sender, Forms.MouseEventArgs e) {
            this.FireMouseMove(new EventArgs());
        }
    
        private void numericLed1_MouseUp(object sender, Forms.MouseEventArgs e) {
            this.FireMouseUp(new EventArgs());
        }
    
        #endregion

        /// <summary>
        /// Called by the track-bar value editor to set slider limits. It first applies a 0 to 10
        /// default, then narrows or widens it by the property name in context. Names not listed,
        /// such as Spacing, keep 0 to 10 even though that setter accepts up to 100.
        /// </summary>
        void IFlashTrackInfo.Configure(string context, FlashTrackBar bar) {
            bar.Min = 0;
            bar.Max = 10;
            bar.ShowValue = true;

            // These bounds apply only to the slider. The BorderWidth property itself has no range
            // check.
            if (context == "BorderWidth") {
                bar.Min = 0;
                bar.Max = 3;
            }
            if (context == "SegmentWidth") {
                bar.Min = 0;
                bar.Max = 7;
            }
            if (context == "SegmentSeparation") {
                bar.Min = 0;
                bar.Max = 5;
            }

            // One range covers both scales: -100 to 212 spans -100 C up to 212 F, the boiling
            // point in Fahrenheit.
            if (context == "Fahrenheit" || context == "Celsius") {
                bar.Min = -100;
                bar.Max = 212;
            }
        }
    }

    /// <summary>
    /// Used through the Designer attribute on LEDBankSign. It only changes which properties the
    /// designer's property grid shows.
    /// </summary>
    public class LEDBankSignDesigner : ControlDesigner {
        protected override void PostFilterProperties(Collections.IDictionary Properties) {
            // The base filtering runs first, and the removals afterwards. This way the listed
            // names are gone from the final dictionary.
            base.PostFilterProperties(Properties);
            //we need to remove these properties at designtime from the derived control.
            string[] names = {
                     "Font",
                     "BackgroundImage",
                     "ForeColor",
                     "RightToLeft",
                     "TabStop",
                     "TabIndex",
                     "CausesValidation",
                     "Enabled",
                     "AutoScrollMargin",
                     "AutoScrollMinSize"};

            // Removes each listed inherited property by its exact name. The class's own
            // BackGroundImage, spelled with a capital G, is kept.
            foreach (string name in names) { 
                Properties.Remove(name);
            }

        }
   }
}
