/*
 * Runs the loading screen. It stretches the screen texture to the window, then checks each frame
 * how far the selected level has streamed. When streaming is complete, it loads
 * StaticVariables._loadScene after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScript : MonoBehaviour {
	private float min;
	private float max;
	public GUITexture _loadingScreen;
	private float GUIPageWidth= 1280f;
	private float GUIPageHeight= 800f;

	void Start () {
		// This restores normal time so the WaitForSeconds in LoadGame can finish after a scene
		// that paused with timeScale 0.
		Time.timeScale = 1f;
		GuiTextureSizer(_loadingScreen);
	}


	void Update(){
		if(min <= Application.GetStreamProgressForLevel(StaticVariables._levelSelected)){
			 min++;
		}
		// Once streaming reaches 1 this stays true, so a new LoadGame coroutine starts on every
		// frame until the scene changes.
		if(Application.GetStreamProgressForLevel(StaticVariables._levelSelected) == 1f){
			StartCoroutine(LoadGame(0.5f));

		}

	}


	
	IEnumerator LoadGame(float _time){
		yield return new WaitForSeconds(_time);
		Application.LoadLevel(StaticVariables._loadScene);
	}

	///<summary>
	///Sizes the GUI Texture to fill the screen.
	///</summary>

	void GuiTextureSizer(GUITexture GUITextureName){

		// The inset is set only when a texture is assigned, and it matches the current screen in
		// pixels, for example 1280 by 800.
		if(GUITextureName.guiTexture.texture != null){
			GUITextureName.pixelInset= new Rect(0f, 
			                                    0f,
			                                    Screen.width,
			                                    Screen.height);
		}
		
		
	}
}
