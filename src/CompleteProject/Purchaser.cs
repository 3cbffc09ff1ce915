/*
 * Sets up Unity IAP with one consumable coin pack and one non-consumable no-ads product, and turns
 * completed purchases into PlayerPrefs changes. Start begins initialization only if the static
 * store controller is still null. OnInitialized later stores the controller and extension
 * provider, and IsInitialized gates buying and restoring on both being set. A purchase goes from
 * BuyProductID to InitiatePurchase. The store then calls either ProcessPurchase, which adds 5000
 * coins or sets noads, or OnPurchaseFailed, which only logs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
    

    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Static, so the controller outlives this component and new Purchaser instances skip
        /// reinitializing.
        /// </summary>
        private static IStoreController m_StoreController;          
        private static IExtensionProvider m_StoreExtensionProvider; 

        public static string kProductIDConsumable =   "coins898";
        public static string kProductIDNonConsumable = "noads898";

        public static Purchaser Instance;

        /// <summary>
        /// Reads m_StoreController directly, so it may only be called after OnInitialized has run.
        /// A product with a receipt also sets the noads flag as a side effect.
        /// </summary>
        public static bool CheckBuyState(string id)
        {
            Product product = m_StoreController.products.WithID(id);
            if (product.hasReceipt)
            {
                PlayerPrefs.SetInt("noads", 1);
                return true;
            }
            return false;
        }
        private void Awake()
        {
            Instance = this;
        }
        void Start()
        {
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }


        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                return;
            }
            // Builds the catalogue from the two IDs. UnityPurchasing.Initialize runs
            // asynchronously and answers through OnInitialized or OnInitializeFailed.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            
            builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
            
            builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);           
            UnityPurchasing.Initialize(this, builder);
        }


        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void BuyConsumable()
        {
            BuyProductID(kProductIDConsumable);
        }

        public void BuyNonConsumable()
        {
            BuyProductID(kProductIDNonConsumable);
        }

        public void BuySubscription()
        {
            
        }

        void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                // WithID gives null for an ID outside the catalogue, and availableToPurchase
                // filters out products the store reports as unavailable.
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }

        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // Restoring is only attempted on iOS and macOS players, where the Apple extension
            // supplies RestoreTransactions; other platforms just log.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");

                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

                // The callback sets noads to 1 and logs the result flag it receives.
                apple.RestoreTransactions((result) => {
                    PlayerPrefs.SetInt("noads", 1);
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            else
            {
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: PASS");

            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }


        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }


        /// <summary>
        /// For example, with 1200 coins stored, buying the consumable leaves 6200. Returning
        /// Complete for every product, recognized or not, tells Unity IAP the transaction is
        /// finished, so it is not handed back again.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                int coins = PlayerPrefs.GetInt("coins");
                coins += 5000;
                PlayerPrefs.SetInt("coins", coins);
            }
          
                 
            
            
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                PlayerPrefs.SetInt("noads", 1);
                

            }
            
            
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }


            return PurchaseProcessingResult.Complete;
        }


        /// <summary>
        /// Logs the store-specific ID rather than the catalogue ID.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
