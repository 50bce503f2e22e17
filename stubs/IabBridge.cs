// Stand-in for the Android billing bridge. There is no store here: the licence is always refused
// and every DLC answers not purchased.
using System.Text.Json;
using UnityEngine;

namespace com.fenrovio.iab
{
    public class IabBridge
    {
        public static void initUnity(bool checkOnce, string publicKey)
        {
        }

        public static void checkLicense(bool openFenroVioIfFailed)
        {
            // "1": refused.
            send("onLicenseCallback", "1");
        }

        public static void queryDLC(string sku)
        {
            // code 0: not purchased.
            send("onDLCCallback", "{\"sku\":" + JsonSerializer.Serialize(sku) + ",\"code\":0}");
        }

        public static void payDLC(string sku)
        {
            // No store to pay: answers as queryDLC does.
            queryDLC(sku);
        }

        private static void send(string methodName, string message)
        {
            GameObject.Find("TapUnityIab").SendMessage(methodName, message);
        }
    }
}
