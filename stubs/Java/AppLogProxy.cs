// Stand-in for the Java class com.brivetix.utils.AppLogProxy and the analytics SDK behind it:
// no server here, each call is printed with its arguments.
using System;

namespace com.brivetix.utils
{
    public static class AppLogProxy
    {
        public static void initAppLog(object context, string appKey, string channel)
        {
            Console.WriteLine("AppLog initAppLog: " + context + ", " + appKey + ", " + channel);
        }

        public static void setUserUniqueID(string userUniqueID)
        {
            Console.WriteLine("AppLog setUserUniqueID: " + userUniqueID);
        }

        public static void onEventV3(string label, org.json.JSONObject param)
        {
            Console.WriteLine("AppLog onEventV3: " + label + ", " + (param == null ? "null" : param.ToString()));
        }
    }
}
