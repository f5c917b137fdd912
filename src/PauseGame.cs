/*
 * Runs the in-game pause overlay. The pause button freezes the game with Time.timeScale 0, hides
 * the joystick, jump button and health bar objects, and shows the pause board. While the board is
 * up, clicks go only to its buttons. Resume undoes the hiding; restart reloads the current scene
 * and home loads the menu scene, each after setting timeScale back to 1. Start finds several
 * objects by name, scales textures to the screen and hides the board.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {
	// HUD GUITextures
	public GUITexture PauseHUD;
	public GUITexture Resume;
	public GUITexture Restart;
	public GUITexture HomePause;
	public GUITexture PauseBoard;
	public GUITexture JoyStic;
	public GUITexture JumpButton;
	public GUITexture SoundOn;
	
	public GUITexture title;
	public GUITexture Btn_MoreGames;
	GameObject AllHUDObjs;
	/// <summary>
	/// Set in Start, so other scripts can reach the overlay without a reference; it points at
	/// whichever instance started last.
	/// </summary>
	public static PauseGame _pauseScript;

	//initialize
	void Start () {
		_pauseScript=this;
		// These lookups replace any inspector assignment and need objects with these exact names
		// in the scene.
		PauseHUD = GameObject.Find("Btn_PauseSurface").guiTexture;
		JoyStic = GameObject.Find("Navigation").guiTexture;
		JumpButton = GameObject.Find("AttackButn").guiTexture;
		AllHUDObjs = GameObject.Find("HealthBarObjs");
		
		//Size GUITextures
		GuiTextureSizer(PauseHUD);
		GuiTextureSizer(Resume);
		GuiTextureSizer(Restart);
		GuiTextureSizer(HomePause);
		GuiTextureSizer(PauseBoard);
		
		//Hide PauseGame
		HidePauseScreen();
	}
	//Player Inputs
	void Update () {
		InputActions();
	}
	
	void InputActions()
	{
		// Update keeps running when timeScale is 0, so clicks are still read while paused.
		if(Input.GetMouseButtonDown(0)){
			//pause screen showing: its buttons
			if(PauseBoard.gameObject.activeSelf){
				if(Resume.GetScreenRect().Contains(Input.mousePosition))
				{
					HidePauseScreen();
					ShowHUD();
					Time.timeScale=1;
				}
				else if(Restart.GetScreenRect().Contains(Input.mousePosition))
				{
					// timeScale is global and survives a level load, so it is reset first or the
					// reloaded scene would start frozen.
					Time.timeScale=1;
					Application.LoadLevel(Application.loadedLevelName);
				}
				else if(HomePause.GetScreenRect().Contains(Input.mousePosition))
				{
					Time.timeScale=1;
					Application.LoadLevel("SharkMenu");
				}
				else if(Btn_MoreGames.GetScreenRect().Contains(Input.mousePosition))
				{
					IntegerAdsManager.Instance.ShowMoreGames();
				}
			}
			else if(PauseHUD.GetScreenRect().Contains(Input.mousePosition))
			{
				ShowPauseScreen();
				HideHUD();
				Time.timeScale=0;
			}
		}
	}
	
	public void HidePauseScreen()
	{
		Resume.gameObject.SetActive(false);
		Restart.gameObject.SetActive(false);
		HomePause.gameObject.SetActive(false);
		PauseBoard.gameObject.SetActive(false);
		Btn_MoreGames.gameObject.SetActive(false);
		title.gameObject.SetActive(false);
		SoundOn.gameObject.SetActive(false);
	}
	
	public void ShowPauseScreen()
	{
		Resume.gameObject.SetActive(true);
		Restart.gameObject.SetActive(true);
		HomePause.gameObject.SetActive(true);
		PauseBoard.gameObject.SetActive(true);
		Btn_MoreGames.gameObject.SetActive(true);
		title.gameObject.SetActive(true);
		SoundOn.gameObject.SetActive(true);
	}
	
	public void HideHUD()
	{
		JoyStic.enabled=false;
		JumpButton.enabled=false;
		// The joystick and jump button only have their GUITexture components disabled, while the
		// health bar root is deactivated with everything under it.
		AllHUDObjs.gameObject.SetActive(false);
	}
	
	public void ShowHUD()
	{
		JoyStic.enabled=true;
		JumpButton.enabled=true;
		AllHUDObjs.gameObject.SetActive(true);
	}
	
	//GUITexture Sizer for different Aspect Ratios 
	
	//Build Page Size
	float GUIPageWidth = 1280f; 
	float GUIPageHeight = 800f;
	
	//GUITexture Size Setter
	void GuiTextureSizer(GUITexture GUITextureName){
		// Textures with no image or tagged NotUi keep their inset. Size comes from the image's own
		// pixels against 1280x800: a 256x128 image on 1920x1080 gets 384 x 172.8 pixels.
		if( GUITextureName.guiTexture.texture != null && GUITextureName.tag != "NotUi"){
			GUITextureName.pixelInset = new Rect (
				0, 0, (Screen.width * 
				(GUITextureName.texture.width / GUIPageWidth)), (Screen.height * 
				(GUITextureName.texture.height / GUIPageHeight)));
		}
		
	}
}
