// Stand-in for the Tapjoy SDK (ads): connect answers; the currency calls answer on a later frame, as
// the SDK does; the currency balance is 0 and no placement has content unless a test's own call sets them.
using System;
using System.Collections.Generic;

namespace TapjoyUnity
{
    public sealed class Tapjoy
    {
        public delegate void OnConnectSuccessHandler();
        public delegate void OnConnectFailureHandler();
        public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
        public delegate void OnSpendCurrencyResponseHandler(string currencyName, int balance);

        public static event OnConnectSuccessHandler OnConnectSuccess;
        public static event OnConnectFailureHandler OnConnectFailure;
        public static event OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
        public static event OnSpendCurrencyResponseHandler OnSpendCurrencyResponse;

        static Tapjoy()
        {
            StandIn.Engine.Resetting += () =>
            {
                OnConnectSuccess = null;
                OnConnectFailure = null;
                OnGetCurrencyBalanceResponse = null;
                OnSpendCurrencyResponse = null;
                Balance = 0;
                answers.Clear();
            };
            StandIn.Engine.FrameUpdate += () =>
            {
                var due = answers.ToArray();
                answers.Clear();
                foreach (var answer in due) answer();
            };
        }

        private static readonly List<Action> answers = new List<Action>();

        /// <summary>The virtual currency the player earned in Tapjoy's offers (set by tests only).</summary>
        public static int Balance { get; set; }

        public static void Connect(string sdkKey) { OnConnectSuccess?.Invoke(); }

        public static void GetCurrencyBalance() { answers.Add(() => OnGetCurrencyBalanceResponse?.Invoke("coins", Balance)); }

        public static void SpendCurrency(int amount)
        {
            Balance -= amount;
            answers.Add(() => OnSpendCurrencyResponse?.Invoke("coins", Balance));
        }
    }

    public class TJPlacement
    {
        public delegate void OnContentShowHandler(TJPlacement placement);
        public delegate void OnContentDismissHandler(TJPlacement placement);

        public static event OnContentShowHandler OnContentShow;
        public static event OnContentDismissHandler OnContentDismiss;

        static TJPlacement()
        {
            StandIn.Engine.Resetting += () =>
            {
                OnContentShow = null;
                OnContentDismiss = null;
                Ready.Clear();
            };
        }

        /// <summary>Placements that have content to show (set by tests only).</summary>
        public static readonly HashSet<string> Ready = new HashSet<string>();

        public string Name { get; private set; }

        public static TJPlacement CreatePlacement(string placementName) { return new TJPlacement { Name = placementName }; }

        public bool IsContentReady() { return Ready.Contains(Name); }

        /// <summary>
        /// Unlike the SDK, which fetches content here, requesting does nothing; a placement has
        /// content only when a test adds its name to Ready.
        /// </summary>
        public void RequestContent() { }

        public void ShowContent()
        {
            if (!IsContentReady()) return;
            // Show and dismiss fire together in this one call, whereas in the SDK dismiss comes
            // only when the player closes the content.
            OnContentShow?.Invoke(this);
            Ready.Remove(Name);
            OnContentDismiss?.Invoke(this);
        }
    }
}
