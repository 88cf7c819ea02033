// Stand-in for the TrackingIO analytics SDK: no server here, each call is printed with its
// arguments.
using System;

public class Tracking
{
    public static readonly Tracking Instance = new Tracking();

    public void init(string appKey, string channelId)
    {
        Console.WriteLine("TrackingIO init: " + appKey + ", " + channelId);
    }

    public void login(string accountId)
    {
        Console.WriteLine("TrackingIO login: " + accountId);
    }

    public void setEvent(string eventName)
    {
        Console.WriteLine("TrackingIO setEvent: " + eventName);
    }
}
