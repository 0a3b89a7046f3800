/*
 * Small-icon choices for notifications; AdManager uses Bell.
 */
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell, Clock, Event, Heart, Message, Star
    }
}
