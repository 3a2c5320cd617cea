// Stands in for the in-app billing plugin (Plugin.InAppBilling): the store answers unpaid; only a test may give it a purchase (InAppBillingImplementation.TestPurchases).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;

namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased, PaymentPending }

    public enum PurchaseError { UserCancelled }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string TransactionIdentifier { get; set; }
        public PurchaseState State { get; set; }
        public bool? IsAcknowledged { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public PurchaseError PurchaseError { get; }

        public InAppBillingPurchaseException(PurchaseError error, string message) : base(message) => PurchaseError = error;
    }

    public static class CrossInAppBilling
    {
        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation
    {
        // The purchases the store holds for this user. Empty unless a test fills it; a purchase
        // flow for a product listed here answers with that purchase, any other is cancelled.
        public static readonly List<InAppBillingPurchase> TestPurchases = new List<InAppBillingPurchase>();

        private static void Record(string line) => Device.Record(Device.Log, line);

        public Task<bool> ConnectAsync()
        {
            Record("billing connect");
            // Connecting always succeeds here, while the plugin answers false when the store's
            // billing service is unavailable.
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            Record("billing disconnect");
            return Task.CompletedTask;
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            Record("billing purchases " + itemType);
            // The item type is ignored here, so every test purchase is returned for both purchases
            // and subscriptions, while the plugin asks the store for that type only.
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(TestPurchases.ToList());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            Record("billing purchase " + productId);
            var owned = TestPurchases.FirstOrDefault(p => p.ProductId == productId);
            if (owned == null)
                return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.UserCancelled, "User cancelled the purchase."));
            return Task.FromResult(owned);
        }

        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
        {
            Record("billing finalize " + string.Join(" ", transactionIdentifier));
            var results = new List<(string Id, bool Success)>();
            foreach (string id in transactionIdentifier)
            {
                var purchase = TestPurchases.FirstOrDefault(p => p.TransactionIdentifier == id);
                if (purchase != null)
                    purchase.IsAcknowledged = true;
                results.Add((id, purchase != null));
            }
            return Task.FromResult<IEnumerable<(string Id, bool Success)>>(results);
        }
    }
}
