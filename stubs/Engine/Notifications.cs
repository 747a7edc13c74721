// Stand-in for the Unity Mobile Notifications package (Unity.Notifications.Android): the stand-in
// device keeps the scheduled notifications by id and prints each one scheduled or cancelled.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public enum Importance
    {
        None,
        Low,
        Default,
        High
    }

    public class AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Importance Importance { get; set; }
        public string Description { get; set; }
    }

    public class AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        private static readonly Dictionary<string, AndroidNotificationChannel> channels = new Dictionary<string, AndroidNotificationChannel>();

        private static readonly Dictionary<int, AndroidNotification> Scheduled = new Dictionary<int, AndroidNotification>();

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            channels[channel.Id] = channel;
        }

        /// <summary>
        /// The channel id is ignored here, while the package posts the notification to that
        /// channel.
        /// </summary>
        public static void SendNotificationWithExplicitID(AndroidNotification notification, string channelId, int id)
        {
            Scheduled[id] = notification;
            Console.WriteLine($"[notification] #{id} {notification.FireTime:yyyy-MM-dd HH:mm:ss} {notification.Title}: {notification.Text}");
        }

        public static void CancelNotification(int id)
        {
            if (Scheduled.Remove(id))
            {
                Console.WriteLine($"[notification] #{id} cancelled");
            }
        }
    }
}
