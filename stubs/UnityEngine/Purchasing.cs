// Stand-in for Unity IAP (no store here): a buy button asks a plain store, which answers unpaid unless a test says paid.
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        internal static bool paid;
        public static void AnswerPaid(bool paid) => Store.paid = paid;
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        public void Purchase()
        {
            if (Store.paid) onPurchaseComplete.Invoke(); else onPurchaseFailed.Invoke();
        }
    }
}
