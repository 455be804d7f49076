// Stand-in for the Simple Android Notifications asset (Assets.SimpleAndroidNotifications). There is
// no device here: each reminder asked for and each cancel is logged.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Event,
        Message
    }

    public class NotificationParams
    {
        public int Id { get; set; }
        public TimeSpan Delay { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string Ticker { get; set; }
        public bool Sound { get; set; }
        public bool Vibrate { get; set; }
        public bool Light { get; set; }
        public NotificationIcon SmallIcon { get; set; }
        public Color SmallIconColor { get; set; }
        public string LargeIcon { get; set; }
    }

    public static class NotificationManager
    {
        public static void CancelAll()
        {
            Debug.Log("Notifications: all cancelled");
        }

        /// <summary>
        /// Only logs here; the real asset schedules an Android notification built from these
        /// parameters, to show after Delay.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            Debug.Log("Notification: \"" + notificationParams.Title + "\" \"" + notificationParams.Message + "\" in " + notificationParams.Delay.TotalMinutes + " minutes");
        }
    }
}
