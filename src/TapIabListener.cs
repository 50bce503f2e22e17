/*
 * Creates a single persistent scene object carrying this component, whose private handlers receive
 * string results and forward them to the shared manager. DLC results are parsed from JSON before
 * forwarding.
 */
using UnityEngine;

namespace com.fenrovio.iab.sdk
{

    public class TapIabListener : MonoBehaviour
    {
        public static volatile bool inited = false;

        public static void init()
        {
            if (!inited) {
                // The flag is set before the object is created, so repeated calls create no
                // duplicate objects.
                inited = true;
                GameObject obj = new GameObject();
                obj.name = "TapUnityIab";
                obj.AddComponent<TapIabListener>();
                // Keeps the receiver alive across scene loads, so late results still find it.
                DontDestroyOnLoad(obj);
            }
        }



        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        private void onLicenseCallback(string code)
        {
            TapIabManager.INSTANCE.onLicenseCallback(code);
        }

        private void onDLCCallback(string result)
        {
            // The JSON fields must match the public fields of DLCResult.
            DLCResult res = JsonUtility.FromJson<DLCResult>(result);
            TapIabManager.INSTANCE.onDLCCallback(res);
        }
    }

}
