/*
 * Drives the splash screen: fades one object out, fades the logo in, spins this object and
 * animates a dotted loading label.
 */
using UnityEngine;

public class SplashLoading : MonoBehaviour {

	public GameObject timuzlogo;
	public GameObject plystore;
	public TextMesh loadingTxt;

	// Use this for initialization
	void Awake () 
	{
		loadingTxt.text = "Loading.";
		iTween.FadeTo(plystore, iTween.Hash("a", 0, "time", 1.5, "delay", 0));
		iTween.FadeFrom(timuzlogo, iTween.Hash("a", 0, "time", 2, "delay", 2));			
		InvokeRepeating("loadingprogress", 1f, 0.5f);
	}
	
	void Update ()
	{
		transform.Rotate(Vector3.back *3);
	}

	void loadingprogress()
	{
		loadingTxt.text = loadingTxt.text + ".";
		// The label resets when it reaches three dots (11 characters), so it cycles through one to
		// three dots.
		if (loadingTxt.text.Length > 10 )
		{
			loadingTxt.text = "Loading.";		
		}
	}
}
