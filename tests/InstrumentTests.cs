using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GALDALOR.Instruments.NumericLed.Tests
{
	public class InstrumentTests
	{
		/// <summary>
		/// Pumps messages until the inner display's text differs from previous, so that the
		/// instrument's timer ticks; fails after five seconds.
		/// </summary>
		private static string NextText(Control instrument, string previous)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (instrument.Controls[0].Text == previous)
			{
				Assert.True(watch.ElapsedMilliseconds < 5000, "no tick changed \"" + previous + "\"");
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			return instrument.Controls[0].Text;
		}

		private static void Pump(int milliseconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		[Fact]
		public void LEDBankSignCyclesTimeFahrenheitCelsius()
		{
			LEDBankSign sign = new LEDBankSign();
			string time = NextText(sign, "");
			DateTime now = DateTime.Now;
			Assert.Contains(time, new[] { now.AddMinutes(-1).ToString("H:mm").PadLeft(5), now.ToString("H:mm").PadLeft(5) });
			Assert.Equal("75.1 F", NextText(sign, time));
			Assert.Equal("23.9 C", NextText(sign, "75.1 F"));

			sign.Celsius = 100;
			Assert.Equal(212, sign.Fahrenheit, 6);
			string text = "23.9 C";
			while (!text.EndsWith("F"))
				text = NextText(sign, text);
			Assert.Equal("212.0 F", text);
		}

		[Fact]
		public void NumericLedClockShowsTheTimeAssignedOrTheCurrentTime()
		{
			NumericLedClock clock = new NumericLedClock();
			clock.UsesCurrentTime = false;
			clock.Time = new DateTime(2026, 1, 1, 13, 5, 7);
			Assert.Equal(" 1:05:07", clock.Controls[0].Text);
			Pump(1300);
			Assert.Equal(" 1:05:07", clock.Controls[0].Text);

			clock.UsesMilitaryTime = true;
			clock.Time = new DateTime(2026, 1, 1, 13, 5, 7);
			Assert.Equal("13:05:07", clock.Controls[0].Text);
			clock.UsesMilitaryTime = false;
			clock.Time = new DateTime(2026, 1, 1, 0, 0, 0);
			Assert.Equal("12:00:00", clock.Controls[0].Text);

			clock.UsesCurrentTime = true;
			NextText(clock, "12:00:00");
			Assert.InRange((DateTime.Now - clock.Time).TotalSeconds, 0, 2);
		}

		[Fact]
		public void NumericLedCounterCountsStopsAndResumes()
		{
			NumericLedCounter counter = new NumericLedCounter();
			NextText(counter, "");
			Assert.True(counter.Value >= 1);

			counter.Stop = true;
			double stopped = counter.Value;
			Pump(400);
			Assert.Equal(stopped, counter.Value);

			counter.Stop = false;
			NextText(counter, stopped.ToString());
			Assert.Equal(stopped + 1, counter.Value);

			counter.Value = 500;
			Assert.Equal("501", NextText(counter, "500"));
		}

		[Fact]
		public void TemperatureDisplayAlternatesAndConvertsBetweenScales()
		{
			TemperatureDisplay display = new TemperatureDisplay();
			Assert.Equal("75.1 F", NextText(display, "77.2 F"));
			Assert.Equal("23.9 C", NextText(display, "75.1 F"));

			display.Fahrenheit = 212;
			Assert.Equal(100, display.Celsius, 6);
			display.Celsius = 0;
			Assert.Equal(32, display.Fahrenheit, 6);
		}

		private static IEnumerable<Control> Instruments()
		{
			return new Control[] { new LEDBankSign(), new NumericLedClock(), new NumericLedCounter(), new TemperatureDisplay() };
		}

		[Fact]
		public void AClickOrMouseDownOnTheDisplayReachesTheInstrumentsOwnEvents()
		{
			foreach (Control instrument in Instruments())
			{
				List<string> seen = new List<string>();
				foreach (string name in new[] { "Click", "MouseDown" })
				{
					string eventName = name;
					EventHandler handler = delegate(object sender, EventArgs e) { Assert.Same(instrument, sender); seen.Add(eventName); };
					instrument.GetType().GetEvent(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).AddEventHandler(instrument, handler);
				}

				Control display = instrument.Controls[0];
				MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
				MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
				onClick.Invoke(display, new object[] { EventArgs.Empty });
				onMouseDown.Invoke(display, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0) });
				Assert.Equal(new[] { "Click", "MouseDown" }, seen);
			}
		}

		[Fact]
		public void EachDesignerHidesTheListedProperties()
		{
			IDesignerFilter[] designers = { new LEDBankSignDesigner(), new NumericLedClockDesigner(), new NumericLedCounterDesigner(), new TemperatureDisplayDesigner() };
			IEnumerator<Control> instruments = Instruments().GetEnumerator();
			foreach (IDesignerFilter designer in designers)
			{
				instruments.MoveNext();
				Hashtable properties = new Hashtable();
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(instruments.Current))
					properties[property.Name] = property;

				designer.PostFilterProperties(properties);

				foreach (string hidden in new[] { "Font", "BackgroundImage", "ForeColor", "RightToLeft", "TabStop", "TabIndex", "CausesValidation", "Enabled", "AutoScrollMargin", "AutoScrollMinSize" })
					Assert.False(properties.Contains(hidden), hidden);
				Assert.True(properties.Contains("BackGroundImage"));
				Assert.True(properties.Contains("OnColor"));

				// The designer writes nothing for a value equal to DefaultValue, so that must be what construction gives.
				foreach (string name in new[] { "Spacing", "Digits" })
					Assert.False(((PropertyDescriptor)properties[name]).ShouldSerializeValue(instruments.Current), name);
			}
		}

		[Fact]
		public void OutOfRangeSpacingSegmentWidthAndDigitsKeepTheOldValue()
		{
			foreach (Control instrument in Instruments())
			{
				foreach (KeyValuePair<string, int> limit in new Dictionary<string, int> { { "Spacing", 100 }, { "SegmentWidth", 100 }, { "Digits", 20 } })
				{
					PropertyInfo property = instrument.GetType().GetProperty(limit.Key);
					property.SetValue(instrument, 4);
					property.SetValue(instrument, -1);
					property.SetValue(instrument, limit.Value + 1);
					Assert.Equal(4, property.GetValue(instrument));
					property.SetValue(instrument, limit.Value);
					Assert.Equal(limit.Value, property.GetValue(instrument));
				}
			}
		}
	}
}
