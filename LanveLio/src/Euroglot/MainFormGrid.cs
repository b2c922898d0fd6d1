/*
 * Declares a three-valued enum: Left, Right or None.
 */
namespace LanveLio.Euroglot
{
	public enum MainFormGrid
	{
		Left,
		Right,
		None
	}
}
