/*
 * Declares three grid styles: left overview, left thesaurus and right.
 */
namespace LanveLio.Euroglot.EuroglotGrid
{
	public enum GridStyles
	{
		LeftOverview,
		LeftThesaurus,
		Right
	}
}
