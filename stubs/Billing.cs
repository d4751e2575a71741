// Stand-in for the Android in-app billing plug-in (AndroidInAppPurchaseManager and its results and
// templates, AndroidMessage). It answers at once and takes no payment: a purchase fails unpaid,
// unless a test's own call to PayForTest has marked that product paid.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU, title;
}

public class BillingResult
{
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message, string sku = null)
	{
		isSuccess = response == 0;
		this.response = response;
		this.message = message;
		purchase = new GooglePurchaseTemplate { SKU = sku };
	}
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	internal HashSet<string> purchased = new HashSet<string>();
	public bool IsProductPurchased(string sku) => purchased.Contains(sku);
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Instance { get; } = new AndroidInAppPurchaseManager();
	public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;
	public AndroidInventory inventory = new AndroidInventory();
	List<string> skus = new List<string>();

	public void AddProduct(string sku) => skus.Add(sku);
	public void loadStore() => ActionBillingSetupFinished?.Invoke(new BillingResult(0, "Setup successful."));

	public void retrieveProducDetails()
	{
		inventory.products = skus.Select(sku => new GoogleProductTemplate { SKU = sku, title = sku }).ToList();
		ActionRetrieveProducsFinished?.Invoke(new BillingResult(0, "OK"));
	}

	public void purchase(string sku) => ActionProductPurchased?.Invoke(inventory.IsProductPurchased(sku)
		? new BillingResult(0, "OK", sku)
		: new BillingResult(1, "No payment was made.", sku));

	public void consume(string sku) => ActionProductConsumed?.Invoke(inventory.purchased.Remove(sku)
		? new BillingResult(0, "OK", sku)
		: new BillingResult(8, "Item not owned.", sku));

	// Only a test calls this.
	public void PayForTest(string sku) => inventory.purchased.Add(sku);
}

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Console.WriteLine("[" + title + "] " + message);
		return new AndroidMessage();
	}
}
