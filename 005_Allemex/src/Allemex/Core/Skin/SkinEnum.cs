/*
 * Names the two interface skins; DarkBlue is value 0 and so the default.
 */
namespace Allemex.Core.Skin
{
	public enum SkinEnum
	{
		DarkBlue,
		White
	}
}
