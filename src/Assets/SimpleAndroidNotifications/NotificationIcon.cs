/*
 * Six named icon choices that a notification can show.
 */
namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell,
		Clock,
		Event,
		Heart,
		Message,
		Star
	}
}
