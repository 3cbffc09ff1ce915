/*
 * Holds the product name used for removing ads, settable in the inspector.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace WellaZo
{
    public class InAppPurchaser : MonoBehaviour
    {
        [Header("Name of Remove Ads products")]
        public string removeAds = "Remove_Ads";
       
    }
}
