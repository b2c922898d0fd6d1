/*
 * Delegate type for handlers receiving a sender and PositionEventArgs.
 */
namespace LanveLio.Euroglot.EuroglotGrid
{
	internal delegate void PositionEventHandler(object sender, PositionEventArgs args);
}
