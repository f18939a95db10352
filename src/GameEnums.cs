/// <summary>
/// Preference key names shared by the scripts; each value equals its constant's name.
/// </summary>
public class GameEnums
{
	public const string Totalscore = "Totalscore";
	public const string Totalflights = "Totalflights";
	public const string TotalUnlockedLevs = "TotalUnlockedLevs";
	public const string AdsRemoved = "AdsRemoved";
}

public enum GameState { LEVEL_FAIL }
