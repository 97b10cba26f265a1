// Billing stand-in for Plugin.InAppBilling (not served here). The store answers unpaid: nothing
// is owned and a purchase fails with PaymentInvalid. Only a test's own call to RecordPayment
// makes the store take the payment for one product; that purchase is then owned (Reset forgets).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType { InAppPurchase }

    public enum PurchaseState { Purchased, Canceled, Refunded, Failed, Restored, Unknown }

    public enum PurchaseError { BillingUnavailable, ItemUnavailable, GeneralError, UserCancelled, AppStoreUnavailable, PaymentNotAllowed, PaymentInvalid, InvalidProduct, ProductRequestFailed }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
        public string ProductId { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString()) { PurchaseError = error; }

        public PurchaseError PurchaseError { get; }
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    public class InAppBillingStore
    {
        readonly HashSet<string> paid = new HashSet<string>();
        readonly List<InAppBillingPurchase> owned = new List<InAppBillingPurchase>();

        /// <summary>For tests only: the store takes the next payment for this product.</summary>
        public void RecordPayment(string productId)
        {
            lock (paid) paid.Add(productId);
        }

        /// <summary>For tests only: the store forgets every payment and purchase.</summary>
        public void Reset()
        {
            lock (paid) paid.Clear();
            owned.Clear();
        }

        public Task<bool> ConnectAsync(ItemType itemType) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public async Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifier)
        {
            var verified = new List<InAppBillingPurchase>();
            foreach (var purchase in owned.ToList())
                if (await Verify(verifier, purchase))
                    verified.Add(new InAppBillingPurchase { Id = purchase.Id, PurchaseToken = purchase.PurchaseToken, ProductId = purchase.ProductId, State = PurchaseState.Restored });
            return verified;
        }

        public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifier)
        {
            bool taken;
            lock (paid) taken = paid.Remove(productId);
            if (!taken)
                throw new InAppBillingPurchaseException(PurchaseError.PaymentInvalid);
            var purchase = new InAppBillingPurchase { Id = Guid.NewGuid().ToString("N"), PurchaseToken = payload + ":" + productId, ProductId = productId, State = PurchaseState.Purchased };
            if (!await Verify(verifier, purchase))
                throw new InAppBillingPurchaseException(PurchaseError.GeneralError);
            owned.Add(purchase);
            return purchase;
        }

        static Task<bool> Verify(IInAppBillingVerifyPurchase verifier, InAppBillingPurchase purchase)
        {
            return verifier.VerifyPurchase(purchase.PurchaseToken, purchase.Id, purchase.ProductId, purchase.Id);
        }
    }
}

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static InAppBillingStore Current { get; } = new InAppBillingStore();

        public static bool IsSupported => true;

        public static void Dispose() { }
    }
}
