namespace GALDALOR.Instruments.Common
{
	/// <summary>
	/// The kind of cell a display draws: 7 segments, 14 segments or a 5x7 dot matrix.
	/// </summary>
	public enum NumericLedDisplayMode
	{
		Normal,
		Text,
		Character
	}
}
