/*
 * Sells three consumable coin packs and one non-consumable ad removal through Unity IAP. Awake
 * publishes the instance and starts store initialization, and the controller arrives later in
 * OnInitialized. Until then every Buy call only logs. ProcessPurchase grants the result into
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the coin packs and the ad removal through the store. GameManager's shop buttons call it.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Holds the most recently woken instance.
	/// </summary>
	public static PurchaseManager Instance;

	const string coins100 = "coins100";
	const string coins250 = "coins250";
	const string coins500 = "coins500";
	const string noads = "noads";

	/// <summary>
	/// Stays null until the store reports it is ready, or forever if initialization fails.
	/// </summary>
	IStoreController controller;

	void Awake()
	{
		Instance = this;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(coins100, ProductType.Consumable);
		builder.AddProduct(coins250, ProductType.Consumable);
		builder.AddProduct(coins500, ProductType.Consumable);
		builder.AddProduct(noads, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void Buy100() { Buy(coins100); }
	public void Buy250() { Buy(coins250); }
	public void Buy500() { Buy(coins500); }
	public void Buynoads() { Buy(noads); }

	void Buy(string id)
	{
		if (controller == null)
		{
			Debug.Log("Store not ready, no purchase: " + id);
			return;
		}
		controller.InitiatePurchase(id);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		this.controller = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Store failed to start: " + error);
	}

	/// <summary>
	/// Grants what was paid for: coins are added to the saved total, the ad removal is saved.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		// Coins add to the saved total; for example, 40 saved coins plus the 250 pack leave 290.
		if (id == coins100) PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
		else if (id == coins250) PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 250);
		else if (id == coins500) PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);
		else if (id == noads) PlayerPrefs.SetInt("NoAds", 1);
		// An unknown product id is still completed, with nothing granted.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Purchase failed: " + product.definition.id + ", " + reason);
	}
}
