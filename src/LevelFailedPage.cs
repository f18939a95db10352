/*
 * Shows the level-failed screen. On start it adds the level score to the saved total and sizes
 * every child GUITexture to the screen width. It slides both menu halves and the score group to
 * their marker positions, then shows an ad after 1.2 seconds. Each frame it tests a click against
 * the button screen rects, spins the two fans and scrolls the sky texture. Retry and Home set
 * static state on Loading and MenuPage, then load the "Loading" scene.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedPage : MonoBehaviour {

	public GameObject menuup;
	public GameObject menudown;
	GUITexture[] levelFailguiup;
	GUITexture[] levelFailguidown;
	GUITexture[] allscreens;
	GameObject menuSky1;
	GameObject left_fan;
	GameObject right_fan;
	GameObject downdownposs;
	GameObject downmainposs;
	GameObject upupposs;
	GameObject upmainposs;
	public Camera cam; 
	float aspectRatio;
	float scaledWidth;
	float widthDivisor;
	float heightDivisor;
	GameObject retryBtn;
	GameObject homeBtn;
	public GameObject scoreObj;
	float lvlposs;
	bool countactive;
	
	public GUIText lvlScoreTxt;
	public GUIText totalScoreTxt;
	public float movementSpeed=10;
	public GUIStyle guiStyle;

	
	void Start() {


		lvlposs = 0;
		upupposs = GameObject.Find("pageupupposs");
		upmainposs = GameObject.Find("pageupmainposs");
		downdownposs = GameObject.Find("pagedowndownposs");
		downmainposs = GameObject.Find("pagedownmainposs");
		retryBtn = GameObject.Find("RetryBtn");
		homeBtn = GameObject.Find("HomeBtn");
		scoreObj = GameObject.Find("ScoreObjects");

		// Integer division, so an 900-pixel-wide screen gives a font size of 20.
		lvlScoreTxt.fontSize = Screen.width / 45;
		totalScoreTxt.fontSize = Screen.width / 45;
		levelFailguidown = menudown.transform.GetComponentsInChildren<GUITexture>();
		levelFailguiup = menuup.transform.GetComponentsInChildren<GUITexture>();

		allscreens = transform.GetComponentsInChildren<GUITexture>();
		menuSky1 = GameObject.Find("Plane");
		left_fan = GameObject.Find("LeftFan");
		right_fan = GameObject.Find("RightFan");

		// Each time this page starts, the stored total grows by the current level score. The
		// button handlers zero lvlscore, so the same score is not added again.
		PlayerPrefs.SetInt(GameEnums.Totalscore, PlayerPrefs.GetInt(GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt(GameEnums.Totalscore);

		print(menuSky1 + "....menuSky1...");

		resolutionIndependent();
		
		// The y targets come from the marker objects found above. They must exist in the scene, or
		// this line throws.
		iTween.MoveTo(menuup,iTween.Hash("y",upmainposs.transform.position.y,"time",1,"delay",0.02,"easetype","easeOutExpo"));
    	iTween.MoveTo(menudown,iTween.Hash("y",downmainposs.transform.position.y,"time",1,"delay",0.02,"easetype","easeOutExpo"));
		iTween.MoveTo(scoreObj,iTween.Hash("y",downmainposs.transform.position.y,"time",1,"delay",0.02,"easetype","easeOutExpo"));

		StartCoroutine("forscore");

		lvlScoreTxt.text = MenuPage.lvlscore.ToString();
		totalScoreTxt.text = MenuPage.totalscore.ToString();
		Invoke("LevelFailAd", 1.2f);

	}
	
	void LevelFailAd()
	{
		print(" add in Level Fail");
		DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		DaldaLorAdsManager.Instance.HideGplus();
	}
	
	void Update() {
		if (Input.GetMouseButtonDown(0))
        {
			ButtonsFunctionality(Input.mousePosition);
        }
		// The fans turn a fixed 1000 degrees per frame, so their speed follows the frame rate.
		left_fan.transform.Rotate(0f, 0f, 1000f);
		right_fan.transform.Rotate(0f, 0f, 1000f);
		// The offset grows with Time.time, so the sky keeps scrolling for as long as the scene is
		// open.
		menuSky1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed , 0);
	
	}
	
	void ButtonsFunctionality(Vector2 position) {
		
		if(retryBtn.guiTexture.GetScreenRect().Contains(position)) {
			
			// The Loading scene reads this static name to pick the next scene. It must be set
			// before LoadLevel.
			Loading.levelName = "level"+MenuPage.currentLevel;		
			MenuPage.CoinsPopup = true;
			Application.LoadLevel("Loading");
			MenuPage.lvlcoins = 0;
			MenuPage.lvlscore = 0;

		}
		
		if(homeBtn.guiTexture.GetScreenRect().Contains(position)) {
			
			Loading.levelName = "MenuPage";
			MenuPage.CoinsPopup = false;
			Application.LoadLevel("Loading");
			MenuPage.fromlvlpage = false;
			MenuPage.lvlcoins = 0;
			MenuPage.lvlscore = 0;

		}
		if(GameObject.Find("Achivement").guiTexture.GetScreenRect().Contains(position)) {
		}
		if(GameObject.Find("LeaderBoard").guiTexture.GetScreenRect().Contains(position)) {
		}
		if(GameObject.Find("Fb").guiTexture.GetScreenRect().Contains(position)) {
			Debug.Log("fB");
			DaldaLorAdsManager.Instance.Share();
		}
		
	}
	
	void OnGUI() {
		
		// Unity can call OnGUI more than once per frame. lvlposs climbs by 0.5 per call, stops at
		// 40, and only starts once forscore has waited 0.9 seconds.
		if(lvlposs < 40 && countactive)
		{
			lvlposs += 0.5f;
		}
	
	}

	IEnumerator forscore() {

		yield return new WaitForSeconds(0.9f);
		countactive = true;

		StopCoroutine("forscore");

	}
	
	void resolutionIndependent() {
		foreach(GUITexture GUIT in allscreens) {
			if(GUIT.gameObject.tag != "bg") {
				// Width comes from the authored pixelInset, so this must run only once. The call
				// is fixed at pageres 1280 and minscreen 480. For a 256x128 inset, aspectRatio is
				// 2, scaledWidth is 96, widthDivisor is 5 and heightDivisor is 10.
				buttoncalculations(GUIT.pixelInset.width, GUIT.pixelInset.height, 1280, 480);
				// On an 800-wide screen that gives a 160x80 rect, centred at (-80,-40). The height
				// also scales with Screen.width, not Screen.height.
				GUIT.pixelInset = new Rect(-(Screen.width/widthDivisor)/2, -(Screen.width/heightDivisor)/2,Screen.width/widthDivisor, Screen.width/heightDivisor);
			} else {
				// Background image
				GUIT.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
			}
		}
	}
	
	void setAspectRatio(float buttonwidth, float buttonheight) {
		aspectRatio = buttonwidth/buttonheight;
	}
	
	void setScaledWidth(float buttonwidth, float pageres, float minscreen) {
		scaledWidth = (buttonwidth * minscreen)/pageres;
	}
	
	void setWidthDivisor(float minscreen, float scaledWidth) {
		widthDivisor = minscreen / scaledWidth;
	}
	
	void setHeightDivisor(){
		heightDivisor = aspectRatio * widthDivisor;
	} 
	
	/// <summary>
	/// The call order matters. The height divisor uses aspectRatio and widthDivisor from the calls
	/// before it.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		setAspectRatio(buttonwidth, buttonheight);
		setScaledWidth(buttonwidth, pageres, minscreen);
		setWidthDivisor(minscreen, scaledWidth);
		setHeightDivisor();
	}
}
