/*
 * xUnit checks that run the level-failed page through Program and the engine stubs. They read
 * results from preferences, Services counters, the static MenuPage fields and the loaded level
 * name. Preferences are wiped before each test, but counters, statics and Time.time carry over, so
 * the checks compare counter deltas.
 */
using UnityEngine;
using Xunit;

public class LevelFailedPageTests
{
	/// <summary>
	/// xUnit builds a new instance for each Fact, so this runs before every test.
	/// </summary>
	public LevelFailedPageTests()
	{
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void OpeningAddsTheScoreAndLaysOutThePage()
	{
		PlayerPrefs.SetInt(GameEnums.Totalscore, 100);
		Program.Main(new[] { "250", "3" });
		LevelFailedPage page = GameObject.Find("LevelFailedPage").GetComponent<LevelFailedPage>();
		// Expects the stored total of 100 plus the level score of 250 to give 350, both shown and
		// saved.
		Assert.Equal("250 350 350", page.lvlScoreTxt.text + " " + page.totalScoreTxt.text + " " + PlayerPrefs.GetInt(GameEnums.Totalscore));
		// Expects x = 0.25 × 1920 − 192/2 = 384 and y = 0.25 × 1080 − 96/2 = 222: a 128×64 inset
		// scaled by 1.5 and centred, with MenuDown at y 0.
		Assert.Equal(new Rect(384, 222, 192, 96), GameObject.Find("RetryBtn").guiTexture.GetScreenRect());
		Assert.Equal(new Rect(0, 0, 1920, 1080), GameObject.Find("Background").guiTexture.GetScreenRect());
	}

	[Fact]
	public void AdShowsAfterTheSlideIn()
	{
		int ads = Services.ads, hides = Services.gplusHides;
		Program.Open();
		// 1.1 s is 66 frames; the ad must not appear yet, but must appear within the next 12
		// frames.
		Application.Play(1.1f);
		Assert.Equal(ads, Services.ads);
		Application.Play(0.2f);
		Assert.Equal(ads + 1, Services.ads);
		Assert.Equal(hides + 1, Services.gplusHides);
	}

	[Fact]
	public void ButtonsShareOrGoThroughLoading()
	{
		int shares = Services.shares;
		// Background is clicked first and must change nothing; Fb must share once and keep
		// LevelFailed loaded.
		Program.Main(new[] { "250", "3", "Background", "Fb" });
		Assert.Equal(shares + 1, Services.shares);
		Assert.Equal("LevelFailed", Application.loadedLevelName);
		MenuPage.lvlcoins = 5;
		Program.Main(new[] { "250", "3", "RetryBtn" });
		// Expects Retry to load level3 from currentLevel 3, set CoinsPopup and leave lvlscore +
		// lvlcoins at 0.
		Assert.Equal("level3 True 0", Application.loadedLevelName + " " + MenuPage.CoinsPopup + " " + (MenuPage.lvlscore + MenuPage.lvlcoins));
		MenuPage.fromlvlpage = true;
		Program.Main(new[] { "250", "3", "HomeBtn" });
		Assert.Equal("MenuPage False False", Application.loadedLevelName + " " + MenuPage.CoinsPopup + " " + MenuPage.fromlvlpage);
	}

	[Fact]
	public void PurchaseGrantsWhatWasBought()
	{
		Program.Main(new[] { "250", "3" });
		// Added after Main so that it lives in the current scene, where Instance can find it.
		new GameObject("InApps").AddComponent<DaldaLorInApps>().allSkus = new[] { "noads", "flights", "pack", "levels" };
		Assert.Equal("5 0", Buy("flights"));
		Assert.Equal("5 10", Buy("pack"));
		Assert.Equal("0 10", Buy("levels"));
		Buy("noads");
		int ads = Services.ads;
		Program.Main(new[] { "250", "3" });
		// Buy wiped the preferences before the noads purchase, so only that purchase is stored,
		// and the 90 frames of Main must then show no ad.
		Assert.Equal(ads, Services.ads);
	}

	string Buy(string sku)
	{
		// Starting from empty preferences makes each result reflect this SKU alone, for example
		// "pack" giving 5 flights and 10 levels.
		PlayerPrefs.DeleteAll();
		DaldaLorInApps.Instance.purchaseSucessEvent(new GooglePurchase { productId = sku });
		return PlayerPrefs.GetInt(GameEnums.Totalflights) + " " + PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs);
	}
}
