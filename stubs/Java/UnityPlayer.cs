// Stand-in for the Java classes com.unity3d.player.UnityPlayer, android.app.Activity and
// android.content.Context: no Android device here, only the current activity and its context.
namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace android.app
{
    public class Activity
    {
        private readonly android.content.Context applicationContext = new android.content.Context();

        public android.content.Context getApplicationContext()
        {
            return applicationContext;
        }
    }
}

namespace android.content
{
    public class Context
    {
        public override string ToString()
        {
            return "application context";
        }
    }
}
