// Stands in for the ad service's IntegerAdsManager. Ad services are not rebuilt here: there is no
// network and no ad; each call only logs which ad the game asked for.
using UnityEngine;

public class IntegerAdsManager
{
	static readonly IntegerAdsManager _instance = new IntegerAdsManager();

	public static IntegerAdsManager Instance { get { return _instance; } }

	public void ShowAd(GameState state) { Debug.Log("Ad asked for: " + state); }

	public void ShowMoreGames() { Debug.Log("Ad asked for: more games page"); }
}
