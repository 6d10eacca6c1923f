/*
 * Asynchronous store operations, each reporting through callbacks: product lookup by id or for all
 * products, purchase, and restore. Failures carry a PurchaseManager.Error, plus product info where
 * one product is involved.
 */
using System;
using UnityEngine;

namespace HyperCasual.Store.Purchase
{
    public interface IPurchaseAdapter
    {
        void GetProductInfo(string unityProductId, Action<ProductInfo> onSuccess, Action<ProductInfo, PurchaseManager.Error> onFailure);
        void GetProductsInfo(Action<ProductInfo[]> onSuccess, Action<PurchaseManager.Error> onFailure);
        void Purchase(string unityProductId, Action<ProductInfo> onSuccess, Action<ProductInfo, PurchaseManager.Error> onFailure);
        void RestorePurchases(Action onSuccess, Action<PurchaseManager.Error> onFailure);
    }
}
