using UnityEngine;

public class menuAdd : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		print ("calling add in MENU");
		// Start runs once per instance, so the menu ad is requested every time an object with this
		// script is created or the scene loads.
		IntegerAdsManager.Instance.ShowAd (GameState.MENU);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
