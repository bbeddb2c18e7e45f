using System;
using System.Windows.Forms;
using GALDALOR.Instruments.NumericLed;

namespace NumericLedExample
{
	/// <summary>
	/// Places one of each instrument beside a PropertyGrid; clicking an instrument shows it there.
	/// </summary>
	public class ExampleForm : Form
	{
		private LEDBankSign ledBankSign1;
		private NumericLedClock numericLedClock1;
		private NumericLedCounter numericLedCounter1;
		private TemperatureDisplay temperatureDisplay1;
		private PropertyGrid propertyGrid1;

		public ExampleForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.ledBankSign1 = new LEDBankSign();
			this.numericLedClock1 = new NumericLedClock();
			this.numericLedCounter1 = new NumericLedCounter();
			this.temperatureDisplay1 = new TemperatureDisplay();
			this.propertyGrid1 = new PropertyGrid();
			this.SuspendLayout();
			// 
			// ledBankSign1
			// 
			this.ledBankSign1.Location = new System.Drawing.Point(12, 12);
			this.ledBankSign1.Name = "ledBankSign1";
			this.ledBankSign1.Size = new System.Drawing.Size(228, 48);
			this.ledBankSign1.Click += new EventHandler(this.instrument_Click);
			// 
			// numericLedClock1
			// 
			this.numericLedClock1.Location = new System.Drawing.Point(12, 72);
			this.numericLedClock1.Name = "numericLedClock1";
			this.numericLedClock1.Size = new System.Drawing.Size(228, 48);
			this.numericLedClock1.Click += new EventHandler(this.instrument_Click);
			// 
			// numericLedCounter1
			// 
			this.numericLedCounter1.Location = new System.Drawing.Point(12, 132);
			this.numericLedCounter1.Name = "numericLedCounter1";
			this.numericLedCounter1.Size = new System.Drawing.Size(228, 48);
			this.numericLedCounter1.Click += new EventHandler(this.instrument_Click);
			// 
			// temperatureDisplay1
			// 
			this.temperatureDisplay1.Location = new System.Drawing.Point(12, 192);
			this.temperatureDisplay1.Name = "temperatureDisplay1";
			this.temperatureDisplay1.Size = new System.Drawing.Size(228, 48);
			this.temperatureDisplay1.Click += new EventHandler(this.instrument_Click);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Location = new System.Drawing.Point(252, 12);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(300, 420);
			// 
			// ExampleForm
			// 
			this.ClientSize = new System.Drawing.Size(564, 444);
			this.Controls.Add(this.ledBankSign1);
			this.Controls.Add(this.numericLedClock1);
			this.Controls.Add(this.numericLedCounter1);
			this.Controls.Add(this.temperatureDisplay1);
			this.Controls.Add(this.propertyGrid1);
			this.Name = "ExampleForm";
			this.Text = "NumericLed instruments";
			this.ResumeLayout(false);
		}

		private void instrument_Click(object sender, EventArgs e)
		{
			this.propertyGrid1.SelectedObject = sender;
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}
