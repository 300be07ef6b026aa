/*
 * Handler signature for NotificationCenter: takes the posted message and returns nothing.
 */
namespace GameLib.NotificationCenter
{
	public delegate void NotificationDelegate(NotificationMessage message);
}
