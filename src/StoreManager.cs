using Billing;
using UnityEngine;

/// <summary>
/// In-app purchases through the store's billing service. Every answer goes to
/// GameManager.PurchaseProductResult, which grants what was paid for.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	[HideInInspector]
	public bool hasPurchaseToRestore;

	public void PurchasePackage(string package)
	{
		BillingService.Purchase(package, SingeltonBase<GameManager>.Instance.PurchaseProductResult);
	}

	/// <summary>Grants the products the store says are owned, then shows the restore message.</summary>
	public void RestoreCompletedTransactions()
	{
		string[] owned = BillingService.OwnedProducts();
		hasPurchaseToRestore = owned.Length > 0;
		foreach (string package in owned)
			SingeltonBase<GameManager>.Instance.PurchaseProductResult(package, true, string.Empty, string.Empty);
		Instantiate(Resources.Load("uGUIMenus/InAppMessage"));
	}
}
