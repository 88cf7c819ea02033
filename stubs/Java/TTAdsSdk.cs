// Stand-in for the Java class com.bytedance.msdk.api.TTAdsSdk: no ad network here, the
// mediation config loads as soon as a callback is registered.
using UnityEngine;

namespace com.bytedance.msdk.api
{
    public static class TTAdsSdk
    {
        private static bool configLoaded;

        public static bool configLoadSuccess()
        {
            return configLoaded;
        }

        public static void registerConfigCallback(AndroidJavaProxy callback)
        {
            configLoaded = true;
            callback.Invoke("configLoad", new object[0]);
        }
    }
}
