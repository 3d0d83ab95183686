using UnityEngine;

/// <summary>
/// Buys the package that unlocks every dolphin.
/// </summary>
public class BuyPopUpController : MonoBehaviour
{
	public void purchasePackage()
	{
		SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.horse.racing.derby2016.package1");
	}
}
