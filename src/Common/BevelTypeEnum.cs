namespace GALDALOR.Instruments.Common
{
	/// <summary>
	/// The line style of a display's border.
	/// </summary>
	public enum BevelTypeEnum
	{
		Bevel,
		Inset,
		OuterIn,
		Sunken
	}
}
