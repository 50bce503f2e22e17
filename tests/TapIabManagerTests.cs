/*
 * Tests TapIabManager against the stub bridge, which answers licence checks with "1" and every DLC
 * with code 0. Each test gets the shared instance from started(), which calls initSDK first. The
 * assertions come straight after each call, so they rely on answers arriving before the call
 * returns. A new instance that never had initSDK called is expected to throw ArgumentException on
 * each call.
 */
using System;
using com.fenrovio.iab.sdk;
using Xunit;

namespace com.fenrovio.iab.tests
{
    // Answers reach TapIabManager.INSTANCE through the one listener, so these stay in one class and run in turn.
    public class TapIabManagerTests
    {
        private static TapIabManager started()
        {
            TapIabManager.INSTANCE.initSDK(true, "test-key");
            return TapIabManager.INSTANCE;
        }

        [Fact]
        public void checkLicenseAnswersRefused()
        {
            string answer = null;
            started().checkLicense(false, code => answer = code);
            Assert.Equal("1", answer);
        }

        [Fact]
        public void queryDLCAnswersUnpaidToTheLatestHandler()
        {
            DLCResult first = null, second = null;
            started().queryDLC("gold", result => first = result);
            // The second call replaces the handler, yet first still holds gold, because its answer
            // arrived before this line ran.
            started().queryDLC("sword", result => second = result);
            Assert.Equal("gold", first.sku);
            Assert.Equal(0, first.code);
            Assert.Equal("sword", second.sku);
        }

        [Fact]
        public void payDLCAnswersTheHandlerQueryDLCSet()
        {
            DLCResult answer = null;
            started().queryDLC("gold", result => answer = result);
            // The answer for sword reaches the handler queryDLC set, as payDLC takes no handler of
            // its own.
            started().payDLC("sword");
            Assert.Equal("sword", answer.sku);
        }

        [Fact]
        public void callsBeforeInitSDKThrow()
        {
            TapIabManager manager = new TapIabManager();
            Assert.Throws<ArgumentException>(() => manager.checkLicense(false, code => { }));
            Assert.Throws<ArgumentException>(() => manager.queryDLC("gold", result => { }));
            Assert.Throws<ArgumentException>(() => manager.payDLC("gold"));
        }
    }
}
