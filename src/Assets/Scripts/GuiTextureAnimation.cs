/*
 * Shows the _loading textures one after another on _target's GUITexture, with delay seconds
 * between frames, from a coroutine. Looping instances start on their own in Start and restart
 * after the last frame. Others run once, when SplashNow is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuiTextureAnimation : MonoBehaviour {
	public GameObject _target;
	public Texture[] _loading;
	public bool loopAnim = false;
	
	public float delay = 0.1f;
	
	void Start () {
		if (loopAnim) {
			SplashNow ();
		}
	}
	
	public void SplashNow () {
		if(!loopAnim)
		{

			// Setting the offset to minus half the size centres the inset on the transform. A
			// width of 200 gives x = -100.
			Rect newRect = guiTexture.pixelInset;
			newRect.x = - newRect.width * 0.5f;
			newRect.y = - newRect.height * 0.5f;
			guiTexture.pixelInset = newRect;
		}
		StartCoroutine ("ChangeTexture");
	}
	
	IEnumerator ChangeTexture () {
		for (int i=0; i < _loading.Length; i++) {
			_target.guiTexture.texture = _loading [i];
			yield return new WaitForSeconds (delay);
		}
		if (loopAnim) {
			// This starts a new coroutine by name, so the frames repeat until it is stopped.
			StartCoroutine ("ChangeTexture");
		}
	}
}
