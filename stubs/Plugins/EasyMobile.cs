// Stand-in of the EasyMobile plug-in (not EasyMobile): its runtime and game services only say they
// started, and its in-app purchasing is a billing stand-in where every purchase fails as not paid.
// Only a test's own call (PayNextPurchaseForTest) makes the next purchase pay.
using System;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        static bool initialized;

        public static bool IsInitialized()
        {
            return initialized;
        }

        public static void Init()
        {
            initialized = true;
            Console.WriteLine("[EasyMobile] runtime started");
        }
    }

    public static class GameServices
    {
        static bool initialized;

        public static bool IsInitialized()
        {
            return initialized;
        }

        public static void Init()
        {
            initialized = true;
            Console.WriteLine("[GameServices] sign-in asked");
        }
    }

    public class IAPProduct
    {
        public string Name;
    }

    public static class InAppPurchasing
    {
        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct> PurchaseFailed;
        static bool payNext;

        public static bool IsInitialized()
        {
            return true;
        }

        public static void Purchase(string productName)
        {
            IAPProduct product = new IAPProduct { Name = productName };
            bool paid = payNext;
            payNext = false;
            Console.WriteLine("[Store] purchase " + productName + (paid ? ": paid" : ": not paid"));
            if (paid)
            {
                PurchaseCompleted?.Invoke(product);
            }
            else
            {
                PurchaseFailed?.Invoke(product);
            }
        }

        /// <summary>
        /// For tests only: the next purchase pays.
        /// </summary>
        public static void PayNextPurchaseForTest()
        {
            payNext = true;
        }
    }
}
