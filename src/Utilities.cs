using System;
using Unity.Notifications.Android;

// Local notifications through Unity.Notifications.Android, on the game's own channel.
public static class Utilities
{
    private const string CHANNEL_ID = "game_channel";

    private static bool isChannelRegistered;

    public static void SendNotification(int id, long delay, string title, string message)
    {
        if (!isChannelRegistered)
        {
            AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel
            {
                Id = CHANNEL_ID,
                Name = "Free Credits",
                Importance = Importance.Default,
                Description = "Free credits and reminders"
            });
            isChannelRegistered = true;
        }

        AndroidNotification notification = new AndroidNotification
        {
            Title = title,
            Text = message,
            FireTime = DateTime.Now.AddSeconds(delay)
        };
        AndroidNotificationCenter.SendNotificationWithExplicitID(notification, CHANNEL_ID, id);
    }

    public static void CancelNotification(int id)
    {
        AndroidNotificationCenter.CancelNotification(id);
    }
}
