// Stand-in for the Simple Android Notifications plug-in (Assets.SimpleAndroidNotifications): builds
// the notification and prints what it would schedule.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            var notification = new NotificationParams
            {
                Delay = delay, Title = title, Message = message, Ticker = message, SmallIcon = smallIcon, SmallIconColor = smallIconColor
            };
            Console.WriteLine("notification in " + notification.Delay.TotalSeconds + " s: " + notification.Title + ": " + notification.Message);
        }
    }
}
