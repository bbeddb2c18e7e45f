using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GALDALOR.Instruments.Common;
using Xunit;

namespace GALDALOR.Instruments.NumericLed.Tests
{
	public class FlashTrackBarValueEditorTests
	{
		/// <summary>
		/// Stands in for the property grid: it presses the mouse at PressAt (a fraction of the
		/// bar's width) and releases it, as a user picking a value would.
		/// </summary>
		private class PropertyGridSide : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }
			public double PressAt;
			public FlashTrackBar Bar;
			public bool Closed;

			public IContainer Container { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }

			public void DropDownControl(Control control)
			{
				Bar = (FlashTrackBar)control;
				Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)(PressAt * (Bar.Width - 1)), 5, 0));
				Raise("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
			}

			private void Raise(string method, MouseEventArgs e)
			{
				typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Bar, new object[] { e });
			}

			public void CloseDropDown() { Closed = true; }
			public DialogResult ShowDialog(Form dialog) { throw new NotSupportedException(); }
		}

		private static object Edit(PropertyGridSide grid, object instance, string property, double pressAt)
		{
			grid.Instance = instance;
			grid.PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
			grid.PressAt = pressAt;
			object value = grid.PropertyDescriptor.GetValue(instance);
			return new FlashTrackBarValueEditor().EditValue(grid, grid, value);
		}

		[Fact]
		public void TheInstrumentSetsTheRangeAndThePickedValueComesBackInThePropertysType()
		{
			LEDBankSign sign = new LEDBankSign();
			PropertyGridSide grid = new PropertyGridSide();

			// Pressed beyond the end, the bar keeps to its Max.
			object width = Edit(grid, sign, "BorderWidth", 2.0);
			Assert.Equal(0.0, grid.Bar.Min);
			Assert.Equal(3.0, grid.Bar.Max);
			Assert.True(grid.Closed);
			Assert.Equal(3, Assert.IsType<int>(width));

			object fahrenheit = Edit(grid, sign, "Fahrenheit", 0.5);
			Assert.Equal(-100.0, grid.Bar.Min);
			Assert.Equal(212.0, grid.Bar.Max);
			Assert.InRange(Assert.IsType<double>(fahrenheit), 54.0, 58.0); // half way along
		}

		[Fact]
		public void WithoutAnEditorServiceTheValueIsReturnedUnchanged()
		{
			Assert.Equal(2, new FlashTrackBarValueEditor().EditValue(null, null, 2));
		}
	}
}
