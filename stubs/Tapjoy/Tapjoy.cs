// Stand-in for the Tapjoy SDK (ads): connect answers; the currency balance is 0 unless a test's own
// call sets it.
namespace TapjoyUnity
{
    public sealed class Tapjoy
    {
        public static bool IsConnected { get; private set; }

        public static void Connect(string sdkKey) { IsConnected = true; }
    }
}
