using System;
using com.fenrovio.iab.sdk;

namespace com.fenrovio.iab.example
{
    // Plays the game's part: checks the licence, then queries and buys each SKU on the command line.
    public class Example
    {
        public static void Main(string[] args)
        {
            TapIabManager.INSTANCE.initSDK(true, "your-public-key");
            TapIabManager.INSTANCE.checkLicense(false, code => Console.WriteLine("license: " + code));
            foreach (string sku in args)
            {
                TapIabManager.INSTANCE.queryDLC(sku, result => Console.WriteLine(result.sku + ": " + result.code));
                TapIabManager.INSTANCE.payDLC(sku);
            }
        }
    }
}
