using UnityEngine;

/// <summary>
/// In-app purchases through the app store; every answer goes to GameManager.PurchaseProductResult.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	public void PurchasePackage (string package)
	{
		AppStore.Purchase (package, (result, purchaseData, signature) => {
			SingeltonBase<GameManager>.Instance.PurchaseProductResult (package, result, purchaseData, signature);
		});
	}

	public void RestoreCompletedTransactions ()
	{
		AppStore.RestoreCompletedTransactions (packages => {
			foreach (string package in packages) {
				SingeltonBase<GameManager>.Instance.PurchaseProductResult (package, true, "", "");
			}
		});
	}
}
