using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace GALDALOR.Instruments.Common
{
	/// <summary>
	/// Edits a numeric property with a FlashTrackBar dropped down from the property grid. The
	/// edited control sets the slider's range through IFlashTrackInfo.
	/// </summary>
	public class FlashTrackBarValueEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;

			FlashTrackBar bar = new FlashTrackBar();
			IFlashTrackInfo info = context.Instance as IFlashTrackInfo;
			if (info != null)
				info.Configure(context.PropertyDescriptor.Name, bar);
			bar.Value = Convert.ToDouble(value);
			bar.MouseUp += delegate { service.CloseDropDown(); };
			service.DropDownControl(bar);

			// The slider works in doubles; the property gets its own type back, so BorderWidth
			// receives an int.
			return Convert.ChangeType(bar.Value, context.PropertyDescriptor.PropertyType);
		}
	}
}
