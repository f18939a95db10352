/*
 * Applies completed store purchases by matching the product id against the inspector-set allSkus
 * array by index, then removing ads or writing flight and level counts to PlayerPrefs.
 */
using UnityEngine;

public class DaldaLorInApps : MonoBehaviour
{
	
	void Start ()
	{

	}

	private static DaldaLorInApps _instance;

	/// <summary>
	/// Searches the scene on first access and caches the result; stays null if no instance exists.
	/// </summary>
	public static DaldaLorInApps Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DaldaLorInApps>();
			}
			return _instance;
		}
	}

	
	public string[] allSkus;
	public string key;

	public void purchaseSucessEvent(GooglePurchase purchase)
	{
		Debug.Log ("Purchased successfully");


		// allSkus order decides each reward, and the array needs an entry at every index compared
		// before a match.
		if (purchase.productId == allSkus [0]) {
			DaldaLorAdsManager.Instance.RemoveAds();

		}

		else if (purchase.productId == allSkus [1]) {
			// SetInt overwrites rather than adds, so repeat purchases still leave 5.
			PlayerPrefs.SetInt (GameEnums.Totalflights , 5 );

		} 

		else if (purchase.productId == allSkus [2]) {
			PlayerPrefs.SetInt (GameEnums.Totalflights , 5 );
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs , 10 );
		
		} 

		else if (purchase.productId == allSkus [3]) {

			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs , 10 );

		} 

		else if (purchase.productId == allSkus [4]) {
			

		} 

	 else if (purchase.productId == allSkus [5]) {


	}

  }
}
