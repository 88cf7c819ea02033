using Xunit;

public class AnalyticsTests : ConsoleTest
{
    [Fact]
    public void AppLogCallsReachTheSdk()
    {
        LightGameSDKHelper.StartTrackWithAppID("app-key", "Game", "channel-1");
        LightGameSDKHelper.SetUserUniqueID("user-7");
        LightGameSDKHelper.TrackEventV3("level_up", "{\"level\":3}");

        // Only the key and channel are checked here; the app name is not part of this line.
        Assert.Contains("AppLog initAppLog: application context, app-key, channel-1", Output);
        Assert.Contains("AppLog setUserUniqueID: user-7", Output);
        Assert.Contains("AppLog onEventV3: level_up, {\"level\":3}", Output);
    }

    [Fact]
    public void BadJsonIsLoggedAndTheEventGoesWithNullParameters()
    {
        LightGameSDKHelper.TrackEventV3("level_up", "{level:");

        // Parsing "{level:" fails; the exception is logged, not thrown, and the event is still
        // sent.
        Assert.Contains("Exception", Output);
        Assert.Contains("AppLog onEventV3: level_up, null", Output);
    }

    [Fact]
    public void TrackingIOCallsReachTheSdk()
    {
        LightGameSDKHelper.InitTrackIO("io-key", "channel-2");
        LightGameSDKHelper.TrackIOLogin("account-9");
        LightGameSDKHelper.TrackIOEvent("event_1");

        Assert.Contains("TrackingIO init: io-key, channel-2", Output);
        Assert.Contains("TrackingIO login: account-9", Output);
        Assert.Contains("TrackingIO setEvent: event_1", Output);
    }
}
