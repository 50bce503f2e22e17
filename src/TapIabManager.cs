/*
 * Wraps static calls into a Java bridge class for license checks and for querying and buying DLC,
 * and routes asynchronous results back to caller-supplied handlers. initSDK must run first: it
 * creates the listener object and initializes the bridge, and the other request methods throw
 * until it has. checkLicense and queryDLC each store their handler, replacing any earlier one. The
 * listener's callbacks then invoke whichever handler is current at that moment.
 */
using System;
using UnityEngine;

namespace com.fenrovio.iab.sdk
{
    public class TapIabManager
    {
        public delegate void EventHandler(string code);
        public delegate void DLCEventHandler(DLCResult result);

        private static object syncRoot = new object();

        private static TapIabManager singleton = null;

        private volatile bool inited = false;

        private EventHandler licenseHandler;

        private DLCEventHandler dlcHandler;

        public static TapIabManager INSTANCE
        {
            get
            {
                // The lock ensures concurrent first accesses create only one instance.
                lock (syncRoot)
                {
                    if (singleton == null)
                    {
                        singleton = new TapIabManager();
                    }
                }

                return singleton;
            }
        }

        public void initSDK(bool checkOnce, string publicKey)
        {
            if (!inited)
            {
                // Later calls do nothing, so the checkOnce and publicKey from the first call stay
                // in effect.
                inited = true;
                TapIabListener.init();
                AndroidJavaClass mTapIabSDK = new AndroidJavaClass("com.fenrovio.iab.IabBridge");
                mTapIabSDK.CallStatic("initUnity", checkOnce, publicKey);
            }
        }

        public void checkLicense(bool openFenroVioIfFailed, EventHandler handler)
        {
            if (!inited)
            {
                // The SDK signals calls made before initSDK with an ArgumentException.
                throw new ArgumentException("FenroVio call initSDK first");
            }
            // Only one license handler is kept, so a second check issued before the first result
            // arrives takes over that result too.
            this.licenseHandler = handler;
            AndroidJavaClass mTapIabSDK = new AndroidJavaClass("com.fenrovio.iab.IabBridge");
            mTapIabSDK.CallStatic("checkLicense", openFenroVioIfFailed);
        }

        public void queryDLC(string sku, DLCEventHandler handler)
        {
            if (!inited)
            {
                throw new ArgumentException("FenroVio call initSDK first");
            }
            this.dlcHandler = handler;
            AndroidJavaClass mTapIabSDK = new AndroidJavaClass("com.fenrovio.iab.IabBridge");
            mTapIabSDK.CallStatic("queryDLC", sku);
        }

        /// <summary>
        /// Unlike queryDLC, this registers no handler of its own.
        /// </summary>
        public void payDLC(string sku)
        {
            if (!inited)
            {
                throw new ArgumentException("FenroVio call initSDK first");
            }
            AndroidJavaClass mTapIabSDK = new AndroidJavaClass("com.fenrovio.iab.IabBridge");
            mTapIabSDK.CallStatic("payDLC", sku);
        }

        public void onLicenseCallback(string code)
        {
            // Results that arrive while no handler is set are dropped silently.
            if (licenseHandler!=null) {
                licenseHandler(code);
            }
        }

        public void onDLCCallback(DLCResult result)
        {
            if (dlcHandler!=null) {
                dlcHandler(result);
            }
        }
    }

    /// <summary>
    /// JsonUtility fills only public fields of serializable classes, which is why both fields are
    /// public.
    /// </summary>
    [Serializable]
    public class DLCResult
    {
        public String sku;
        public int code;

        public DLCResult() { }
    }
}
