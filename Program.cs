// The start: plays the level-failed page as the engine would, its scenes built in code.
using System;
using UnityEngine;

public class Program
{
	/// <summary>
	/// args[0] is the level score, args[1] the current level, and any later args name objects to
	/// click in order; int.Parse throws if either of the first two is missing or not a number.
	/// </summary>
	public static void Main(string[] args)
	{
		MenuPage.lvlscore = int.Parse(args[0]);
		MenuPage.currentLevel = int.Parse(args[1]);
		Open();
		// LoadLevel only queues the scene, which is built at the end of the first frame, so its
		// scripts start in the second of these 90 frames.
		Application.Play(1.5f);
		LevelFailedPage page = GameObject.Find("LevelFailedPage").GetComponent<LevelFailedPage>();
		Console.WriteLine("Scores: " + page.lvlScoreTxt.text + ", " + page.totalScoreTxt.text);
		// Only GUITextures under LevelFailedPage are listed, because GetComponentsInChildren keeps
		// components whose transform chain reaches the page.
		foreach (GUITexture t in page.GetComponentsInChildren<GUITexture>()) {
			Console.WriteLine(t.gameObject.name + ": " + t.GetScreenRect());
		}
		for (int i = 2; i < args.Length; i++) {
			Console.WriteLine("Click " + args[i]);
			// An unknown name makes Find return null, and an object without a GUITexture makes
			// guiTexture null; either one throws here.
			Rect r = GameObject.Find(args[i]).guiTexture.GetScreenRect();
			Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			// The button is held for exactly one frame (1/60 s × 60 rounds to 1), then 6 more
			// frames let the click's effects play out.
			Input.mouseDown = true;
			Application.Play(1 / 60f);
			Input.mouseDown = false;
			Application.Play(0.1f);
		}
	}

	/// <summary>
	/// Only these two scenes have builders, so loading any other name clears the scene and leaves
	/// it empty.
	/// </summary>
	public static void Open()
	{
		Application.scenes["Loading"] = () => new GameObject("Loading").AddComponent<Loading>();
		Application.scenes["LevelFailed"] = BuildLevelFailed;
		Application.LoadLevel("LevelFailed");
	}

	/// <summary>
	/// Builds the scene's object tree; the scripts' Start runs a frame later, once every object and
	/// field here is set.
	/// </summary>
	static void BuildLevelFailed()
	{
		Place("pageupupposs", null, 0, 1);
		new GameObject("pageupmainposs");
		Place("pagedowndownposs", null, 0, -1);
		new GameObject("pagedownmainposs");
		new GameObject("Plane").AddComponent<Renderer>();
		new GameObject("LeftFan");
		new GameObject("RightFan");
		new GameObject("Ads").AddComponent<DaldaLorAdsManager>();
		GameObject score = Place("ScoreObjects", null, 0, -1);
		GameObject page = new GameObject("LevelFailedPage");
		// Sits at the screen centre with a 1280×720 inset.
		Place("Background", page, 0.5f, 0.5f, 1280, 720).tag = "bg";
		// MenuUp starts one screen height up and MenuDown one below, both off screen.
		GameObject up = Place("MenuUp", page, 0, 1), down = Place("MenuDown", page, 0, -1);
		Place("Achivement", up, 0.25f, 0.75f, 128, 128);
		Place("LeaderBoard", up, 0.75f, 0.75f, 128, 128);
		Place("RetryBtn", down, 0.25f, 0.25f, 128, 64);
		Place("HomeBtn", down, 0.5f, 0.25f, 128, 64);
		Place("Fb", down, 0.75f, 0.25f, 128, 64);
		LevelFailedPage script = page.AddComponent<LevelFailedPage>();
		script.menuup = up;
		script.menudown = down;
		script.cam = new GameObject("Camera").AddComponent<Camera>();
		script.lvlScoreTxt = Place("LevelScore", score, 0, 0).AddComponent<GUIText>();
		script.totalScoreTxt = Place("TotalScore", score, 0, 0).AddComponent<GUIText>();
	}

	/// <summary>
	/// Positions are fractions of the screen: GetScreenRect multiplies them by Screen size and adds
	/// the inset, so HomeBtn before any movement is at (0.5, −0.75) → (960, −810, 128, 64). A width
	/// of 0 adds no GUITexture.
	/// </summary>
	static GameObject Place(string name, GameObject parent, float x, float y, float width = 0, float height = 0)
	{
		GameObject o = new GameObject(name);
		// A null parent leaves the object at the root, so its localPosition is its position.
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		if (width > 0) o.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
		return o;
	}
}
