namespace GALDALOR.Instruments.Common
{
	/// <summary>
	/// Implemented by a control whose properties use the FlashTrackBarValueEditor, so that it can
	/// set the slider's range for the property named by context.
	/// </summary>
	public interface IFlashTrackInfo
	{
		void Configure(string context, FlashTrackBar bar);
	}
}
