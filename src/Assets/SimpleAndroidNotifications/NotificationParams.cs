/*
 * Holds the settings for one scheduled Android notification: id, delay, texts, ticker, icons and
 * icon color. Sound, vibration and light default to on unless they are set to false.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Notification parameters container.
    /// </summary>
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
        public bool Sound = true;
        public bool Vibrate = true;
        public bool Light = true;
    }
}
