// Stand-in for the billing plugin's purchase record; only a test makes one.
public class GooglePurchase
{
	public string productId;
}
