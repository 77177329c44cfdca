/*
 * Keeps one persistent GameObject that listens to OpenIAB store events. A success records the
 * product and saves a full-version flag in PlayerPrefs, and a failure sets a flag. Callers poll
 * succeededPurchaseProduct or getFailedEvent after purchaseProduct and reset them once handled.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class OpenIABManager : MonoBehaviour
{
	public OpenIABManager()
	{
		succeededProducts = new ArrayList();
	}

	public static OpenIABManager DefaultOpenIABManager()
	{
		// A destroyed manager tests false, so a new one is made in its place.
		if (!defaultOpenIABManager)
		{
			openIABManagerObject = new GameObject("Default OpenIAB Manager");
			defaultOpenIABManager = (OpenIABManager)openIABManagerObject.AddComponent(typeof(OpenIABManager));
		}
		DontDestroyOnLoad(openIABManagerObject);
		return defaultOpenIABManager;
	}

	public virtual void Awake()
	{
		// Subscribed in Awake and removed in OnDestroy, so a destroyed manager gets no callbacks.
		OpenIAB.purchaseSucceededEvent += purchaseSucceeded;
		OpenIAB.purchaseFailedEvent += purchaseFailed;
	}

	public virtual void OnDestroy()
	{
		OpenIAB.purchaseSucceededEvent -= purchaseSucceeded;
		OpenIAB.purchaseFailedEvent -= purchaseFailed;
	}

	// Asks the store to buy a product
	public virtual void purchaseProduct(string _sku)
	{
		OpenIAB.purchaseProduct(_sku);
	}

	public virtual bool succeededPurchaseProduct(string _sku)
	{
		return succeededProducts.Contains(_sku);
	}

	public virtual void resetSucceededPurchaseProduct(string _sku)
	{
		succeededProducts.Remove(_sku);
	}

	public virtual bool getFailedEvent()
	{
		return failedEvent;
	}

	public virtual void resetFailedEvent()
	{
		failedEvent = false;
	}

	protected virtual void purchaseSucceeded(string _sku)
	{
		succeededProducts.Add(_sku);
		PlayerPrefs.SetInt("FullVersionPurshased", 1);
		PlayerPrefs.Save();
	}

	protected virtual void purchaseFailed(string _error)
	{
		Debug.Log(_error);
		failedEvent = true;
	}

	[NonSerialized]
	private static OpenIABManager defaultOpenIABManager;

	[NonSerialized]
	private static GameObject openIABManagerObject;

	protected ArrayList succeededProducts;

	protected bool failedEvent;
}
