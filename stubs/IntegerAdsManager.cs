// Stand-in for the ad plug-in (IntegerAdsManager, GameState): shows no ad and keeps a record of
// each request.
using System.Collections.Generic;

public enum GameState { MENU, LEVEL_SELECTION }

public class IntegerAdsManager
{
	public static readonly IntegerAdsManager Instance = new IntegerAdsManager();
	public readonly List<string> requests = new List<string>();

	public void ShowPopupAd(GameState state) { requests.Add("ShowPopupAd " + state); }
	public void ShowAd(GameState state) { requests.Add("ShowAd " + state); }
	public void ShowMoreGames() { requests.Add("ShowMoreGames"); }
	public void Share() { requests.Add("Share"); }
}
