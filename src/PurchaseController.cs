using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;

/// <summary>
/// Buys credit packs through the app store, once it is initialized with the packs' products. Only a
/// purchase the store reports as made goes on to the server; the purchase loader shows while the
/// store is asked.
/// </summary>
public class PurchaseController : IStoreListener
{
    private static PurchaseController _instance;

    private readonly Dictionary<string, int> _packSerials = new Dictionary<string, int>();
    private int _pendingPackSerial;
    private IStoreController _store;

    public static PurchaseController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PurchaseController();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The packs the store sells, by their store ids.
    /// </summary>
    public void Initialize(List<CreditPackModel> coinPacks, List<CreditPackModel> goldenBallPacks)
    {
        _packSerials.Clear();
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (var pack in (coinPacks ?? new List<CreditPackModel>()).Concat(goldenBallPacks ?? new List<CreditPackModel>()))
        {
            _packSerials[pack.GoogleId] = pack.PackSerial;
            builder.AddProduct(pack.GoogleId, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _store = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        _store = null;
    }

    public void BuyItem(int packSerial, string androidItemId, string iOsItemId)
    {
        _pendingPackSerial = packSerial;
        PurchaseControllerView.Instance.ShowLoader();
        if (_store == null)
        {
            OnPurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
            return;
        }
        _store.InitiatePurchase(androidItemId);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        int packSerial;
        if (!_packSerials.TryGetValue(e.purchasedProduct.id, out packSerial))
        {
            packSerial = _pendingPackSerial;
        }
        PurchaseControllerView.Instance.PurchaseCompleted(packSerial, e);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        PurchaseControllerView.Instance.HideLoader();
    }
}
