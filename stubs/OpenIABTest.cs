// Stand-in for the billing plug-in's bridge: it answers every purchase unpaid, unless a test sets answerPaid.
public class OpenIABTest
{
	internal static OpenIABTest instance = new OpenIABTest();
	internal bool answerPaid;

	internal void PurchaseProduct(string productIdentifier)
	{
		if (answerPaid)
			InAppController.instance.OnPurchaseSuccessful(productIdentifier, "test receipt", 1);
		else
			InAppController.instance.OnPurchaseFailed("not paid: " + productIdentifier);
	}
}
