/*
 * Lets the player browse levels 1 to 15, with Next and Prev changing CurrentIndex. Update clamps
 * the index and eases this object toward the matching marker in L. It also shows the lock icon and
 * dims Continue when the level is beyond the LevelsUnlocked preference. A click on the hidden
 * selector over an unlocked level saves it as "Level" and starts the Loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	
	//Standard Variables
	public GUITexture NextButton;
	public GUITexture PrevButton;
	public GUITexture Continue;
	public GUITexture HiddenSelector;
	public GUITexture Title;
	public GUITexture Back;
	private int CurrentIndex;
	public Transform CamPos;
	/// <summary>
	/// One marker per level; index CurrentIndex-1 is used, so all 15 slots must be filled.
	/// </summary>
	public Transform[] L= new Transform[15];
	
	private Color FadeColor;

	private float buildTexPageWidth=1280f;
	private float buildTexPageHeight=800f;
	
	public GUITexture LevelLock;
	
	// Use this for initialization
	void Start () {
		//INITIALIZING
		
		GuiTextureSizer(PrevButton,57f,50f);
		GuiTextureSizer(NextButton,57f,50f);
		GuiTextureSizer(Continue,381f,82f);
		GuiTextureSizer(LevelLock,112f,135.8f);
		GuiTextureSizer(HiddenSelector,800f,512f);
		GuiTextureSizer(Back,83f,84f);
		GuiTextureSizer(Title,491f,95f);
		
		// Level 1 is always open, even with no saved progress.
		if(PlayerPrefs.GetInt("LevelsUnlocked")<=0)
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}
		
		FadeColor=Continue.color;
		
		
		Invoke("LevelComAd",0.45f);
	}
	
	void LevelComAd()
	{
		// add
		print(" add in Level complete");
	}

	// Update is called once per frame
	void Update () {
		
		// Input runs before the clamp below, so an index pushed outside 1 to 15 by a click is
		// pulled back before L is indexed.
		InputActions();
		
		//Boundry lock
		if(CurrentIndex>15)
		{
			CurrentIndex=15;
		}
		
		if(CurrentIndex<=0)
		{
			CurrentIndex=1;
		}
		if(CurrentIndex==15){
			NextButton.enabled=false;
		}
		else{
			NextButton.enabled=true;
		}
		
		if(CurrentIndex==1){
			PrevButton.enabled=false;
		}
		else{
			PrevButton.enabled=true;
		}
		//END
		//AnimationTrigger
		
		if(CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			LevelLock.enabled=false;
			// Unlocked levels show Continue at half alpha, locked ones at 0.2.
			FadeColor.a=0.5f;
			Continue.color=FadeColor;
		}
		else
		{
			LevelLock.enabled=true;
			FadeColor.a=0.2f;
			Continue.color=FadeColor;
		}
		
		// Moves 5*deltaTime of the remaining distance each frame, about 8% at 60 frames per
		// second, so the motion slows near the marker.
		transform.position=Vector3.Lerp(transform.position,L[CurrentIndex-1].position,5*Time.deltaTime);
	}
	
	void InputActions(){
		
		if (Input.GetMouseButtonDown(0)) {
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex++;
			}
			
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex--;
			}
			
			// Clicks on locked levels are ignored.
			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition)&& CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked"))
			{
				PlayerPrefs.SetInt("Level",CurrentIndex);
				Loading.LevelToGo="level"+CurrentIndex.ToString();
				Loading.intoGame=true;
				Application.LoadLevel("Loading");
			}
			
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkSelection");
			}

		}
	}
	
	void MoveCamera()
	{
		
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		
		guitextureName.pixelInset = new Rect(
			0, 
			0, 
			(Screen.width*(textureWidth/buildTexPageWidth)), 
			(Screen.height*(textureHeight/buildTexPageHeight)));
		
	}
}
