/*
 * Static score, level and flag fields that link the pages across scene loads.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{
	public static int lvlscore, totalscore, currentLevel, lvlcoins;
	public static bool CoinsPopup, fromlvlpage;
}
