/*
 * Two-value enum for screen orientation; Portrait is the default zero value.
 */
namespace QuaveRa.App.Common.Enums
{
	public enum ScreenOrientation
	{
		Portrait,
		Landscape
	}
}
