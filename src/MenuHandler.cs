/*
 * Drives a menu with three panels (main, settings, store), built from GUITextures that slide
 * between their scene-placed positions and fixed on-screen viewport positions with iTween. Start
 * records each texture's starting position and scales each texture to the current screen from a
 * 1280x800 layout. It then schedules the first panel's slide-in, choosing the store when the
 * static InitTween holds "Store". Each click hit-tests the buttons; a panel switch sets
 * MenuShowing, slides the current panel back to its recorded positions and schedules the next
 * panel's slide-in one second later. MenuShowing also picks which of three transforms the camera
 * eases toward every frame.
 */
using System;
using UnityEngine;

public class MenuHandler : MonoBehaviour
{
	//MainMenu GUITextures
	public GUITexture Title;
	/// <summary>
	/// Textures assigned in the inspector; Start reads the transform of each one, so an unassigned
	/// slot throws there before any sizing or tweening happens.
	/// </summary>
	public GUITexture Play;
	public GUITexture Settings;
	public GUITexture Store;
	public GUITexture MGamesMenu;
	public GUITexture ShareMenu;
	public GUITexture LBoardMenu;
	public GUITexture AchMenu;
	
	// MainMenu Prefabricated Positions
	public static string InitTween;
	/// <summary>
	/// Holds "Main", "Settings" or "Store"; Update compares against these exact strings to choose
	/// the camera target, so any other value leaves the camera where it is.
	/// </summary>
	private string MenuShowing = "";
	/// <summary>
	/// Each ...PrePos field is filled in Start from the texture's scene position and is where the
	/// DeTween methods send it back; each ...Pos field is the viewport point (0 to 1 on each axis,
	/// origin bottom left) the Tween methods move it to.
	/// </summary>
	private Vector2 PlayPrePos;
	private Vector2 PlayPos = new Vector2(0.44f, 0.25f);
	private Vector2 TitlePos = new Vector2(0.195f, 0.4f);
	private Vector2 TitlePrePos;
	private Vector2 SettingsPos = new Vector2(0.33f, 0.07f);
	private Vector2 SettingsPrePos;
	private Vector2 StorePos = new Vector2(0.6f, 0.07f);
	private Vector2 StorePrePos;
	private Vector2 MGamesMenuPos = new Vector2(0.8f, 0.07f);
	private Vector2 MGamesMenuPrePos;
	private Vector2 ShareMenuPos = new Vector2(0.13f, 0.07f);
	private Vector2 ShareMenuuPrePos;
	private Vector2 LBoardMenuPos = new Vector2(0.05f, 0.88f);
	private Vector2 LBoardMenuPrePos;
	private Vector2 AchMenuPos = new Vector2(0.88f, 0.88f);
	private Vector2 AchMenuPrePos;

	//Setting GUITextures
	public GUITexture HomeSet;
	/// <summary>
	/// Settings-panel textures, sized in Start and moved only by TweenSettings and DeTweenSettings.
	/// </summary>
	public GUITexture SoundSet;
	public GUITexture MGamesSet;
	public GUITexture LogoSet;
	public GUITexture SetTitle;
	
	//SettingPrebricatedPositions
	private Vector2 HomeSetPos = new Vector2(0.05f, 0.8f);
	private Vector2 HomeSetPrePos;
	private Vector2 SoundSetPos = new Vector2(0.2f, 0.05f);
	private Vector2 SoundSetPrePos;
	private Vector2 MGamesSetPos = new Vector2(0.74f, 0.05f);
	private Vector2 MGamesSetPrePos;
	private Vector2 LogoSetPos = new Vector2(0.17f, 0.2f);
	private Vector2 LogoSetPrePos;
	private Vector2 SetTitlePos = new Vector2(0.3158f, 0.8554f);
	private Vector2 SetTitlePrePos;
	
	//Store
	public GUITexture HomeStore;
	/// <summary>
	/// Store-panel textures; the three offer panels each pair with one Buy button placed just under
	/// it.
	/// </summary>
	public GUITexture NoAdds;
	public GUITexture UnlockCrocs;
	public GUITexture UnlockCnL;
	public GUITexture Buy1;
	public GUITexture Buy2;
	public GUITexture Buy3;
	public GUITexture StoreTitle;
	
	//StorePrebricatedPositions
	private Vector2 HomeStorePos = new Vector2(0.05f, 0.8f);
	private Vector2 HomeStorePrePos;
	private Vector2 NoAddsPos = new Vector2(0.1f, 0.3f);
	private Vector2 NoAddsPrePos;
	private Vector2 UnlockCrocsPos = new Vector2(0.4f, 0.3f);
	private Vector2 UnlockCrocsPrePos;
	private Vector2 UnlockCnLPos = new Vector2(0.7f, 0.3f);
	private Vector2 UnlockCnLPrePos;
	private Vector2 Buy1Pos = new Vector2(0.14f, 0.2f);
	private Vector2 Buy1PrePos;
	private Vector2 Buy2Pos = new Vector2(0.436f, 0.2f);
	private Vector2 Buy2PrePos;
	private Vector2 Buy3Pos = new Vector2(0.745f, 0.2f);
	private Vector2 Buy3PrePos;
	private Vector2 StoreTitlePos = new Vector2(0.36f, 0.8554f);
	private Vector2 StoreTitlePrePos;

	//Camera Manager
	public GameObject MyCamera;
	/// <summary>
	/// Camera targets for the three panels; Update eases MyCamera toward the one matching
	/// MenuShowing.
	/// </summary>
	public Transform CamPosSet;
	public Transform CamPosStore;
	public Transform CamPosMain;
	
	//Initialize
	void Start () 
	{
		//Current Menu Showing
		MenuShowing = "Main";
		
		//MainMenu PreBric Positions
		TitlePrePos = Title.transform.position;
		// Recording runs before any tween starts, so each PrePos is the placement from the scene;
		// assigning the Vector3 position to a Vector2 keeps x and y and drops z.
		PlayPrePos = Play.transform.position;
		SettingsPrePos = Settings.transform.position;
		StorePrePos = Store.transform.position;
		MGamesMenuPrePos = MGamesMenu.transform.position;
		ShareMenuuPrePos = ShareMenu.transform.position;
		LBoardMenuPrePos = LBoardMenu.transform.position;
		AchMenuPrePos = AchMenu.transform.position;
		
		//Setting PreBric Positions
		HomeSetPrePos = HomeSet.transform.position;
		SoundSetPrePos = SoundSet.transform.position;
		MGamesSetPrePos = MGamesSet.transform.position;
		LogoSetPrePos = LogoSet.transform.position;
		SetTitlePrePos = SetTitle.transform.position;
		
		//Store PreBric Positions
		HomeStorePrePos = HomeStore.transform.position;
		NoAddsPrePos = NoAdds.transform.position;
		UnlockCnLPrePos = UnlockCnL.transform.position;
		UnlockCrocsPrePos = UnlockCrocs.transform.position;
		Buy1PrePos = Buy1.transform.position;
		Buy2PrePos = Buy2.transform.position;
		Buy3PrePos = Buy3.transform.position;
		StoreTitlePrePos = StoreTitle.transform.position;

		//MainMenu GUITexture Sizes
		GuiTextureSizer(Play, 124, 124);
		// Sizes are pixel dimensions in the 1280x800 layout; GuiTextureSizer rescales each axis on
		// its own, so Title's 867x486 on a 1920x1080 screen becomes 1300.5 by 656.1 pixels.
		GuiTextureSizer(Title, 867, 486);
		GuiTextureSizer(Settings, 84, 84);
		GuiTextureSizer(Store, 84, 84);
		GuiTextureSizer(MGamesMenu, 84, 84);
		GuiTextureSizer(ShareMenu, 84, 84);
		GuiTextureSizer(LBoardMenu, 60, 60);
        GuiTextureSizer(AchMenu, 60, 60);
		
		//Store GUITexture Sizes
		GuiTextureSizer(HomeStore, 84, 84);
		GuiTextureSizer(NoAdds, 233, 338);
		GuiTextureSizer(UnlockCnL, 233, 338);
		GuiTextureSizer(UnlockCrocs, 233, 338);
		GuiTextureSizer(Buy1, 128.1f, 57.4f);
		GuiTextureSizer(Buy2, 128.1f, 57.4f);
		GuiTextureSizer(Buy3, 128.1f, 57.4f);
		GuiTextureSizer(StoreTitle, 371, 95);

		
		//Settings GUITexture Sizes
		GuiTextureSizer(HomeSet, 84, 84);
		GuiTextureSizer(LogoSet, 842, 433);
		GuiTextureSizer(SoundSet, 84, 83);
		GuiTextureSizer(MGamesSet, 84, 83);
		GuiTextureSizer(SetTitle, 433, 91);

		//Tween MainMenu
        if(InitTween == "Store"){
        	// InitTween is static, so another scene can set it before loading this one to open the
        	// store directly; clearing it here makes the next load show the main menu again.
        	MenuShowing = "Store";
			// Invoke finds the method by its name string, so renaming TweenStore or TweenMainMenu
			// gives no compile error and the call just does not happen.
			Invoke("TweenStore",0.5f);
            InitTween = "";
		}
		else{
        	// Any other InitTween value, null included, leads to the main menu.
        	MenuShowing = "Main";
			Invoke("TweenMainMenu",0.5f);
		}
	}
	//Player Inputs
	void Update () 
	{	
		// Input is handled before the camera step, so a panel switch made by this frame's click
		// already changes the camera target used below.
		InputActions();
		
		
		//Camera to Settings
		if(MenuShowing == "Settings")
		{
			// Lerp with t = Time.deltaTime moves the camera that fraction of the remaining gap
			// each frame: at 60 fps about 1/60 of it, so the camera slows as it nears the target
			// and has no fixed arrival time.
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosSet.position,Time.deltaTime);
		}
		if(MenuShowing == "Store")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosStore.position,Time.deltaTime);
		}
		if(MenuShowing == "Main")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position,CamPosMain.position,Time.deltaTime);
		}
	}
	
	private void InputActions()
	{
		// Only the frame the primary button goes down counts. The checks below are separate ifs,
		// not else-ifs, so every button rect is tested on the same click, including those of
		// panels currently moved away.
		if(Input.GetMouseButtonDown(0)){
			//Main Menu - Play
			if(Play.GetScreenRect().Contains(Input.mousePosition))
			{
				// Loads the scene by name; that scene has to be in the build settings for the load
				// to succeed.
				Application.LoadLevel("SharkSelection");
			}
			//Main Menu - Settings
			if(Settings.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuShowing = "Settings";
				// The outgoing panel moves at once (0.1 s delay and 1.9 s duration, so until 2.0
				// s), while the incoming one is invoked after 1 s and runs from 1.1 s to 3.0 s, so
				// the two motions overlap.
				DeTweenMainMenu();
				Invoke("TweenSettings",1f);
			}
			
			//Settings - Home
			if(HomeSet.GetScreenRect().Contains(Input.mousePosition))
			{
				// Reverse hand-over with the same one-second gap, settings back to main.
				MenuShowing = "Main";
				DeTweenSettings();
				Invoke("TweenMainMenu",1f);
			}
			
			//Main Menu - Store
			if(Store.GetScreenRect().Contains(Input.mousePosition))
			{
				// MenuShowing changes immediately, so the camera starts easing toward the store
				// position while the main panel is still sliding out.
				MenuShowing = "Store";
				DeTweenMainMenu();
				Invoke("TweenStore",1f);
			}
			
			//Store - Home
			if(HomeStore.GetScreenRect().Contains(Input.mousePosition))
			{
				// Store back to main, the same one-second hand-over as the other switches.
				MenuShowing = "Main";
				DeTweenStore();
				Invoke("TweenMainMenu",1f);
			}			
			//Main Menu - LeadBoard
			if(LBoardMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
			{
				Debug.Log("At Leadboard");
				
			}
			
			//Main Menu - AchMenu
			if(AchMenu.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
			{
			}
		}
	}
	//TweenMainMenu Method 
	private void TweenMainMenu()
	{
		// showedtimes is static, so it keeps counting across reloads of this scene; it rises by
		// one for each main-menu slide-in, the first one from Start included.
		showedtimes++;
		
		//Draw GUITextures
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPos.x, "y", PlayPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		// Every move uses the same 1.9 s duration, 0.1 s delay and spring easing, and only x and y
		// are given, so z stays unchanged.
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPos.x, "y", SettingsPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePos.x, "y", StorePos.y,"time", 1.9, "delay",0.1,  "easetype", "spring"));
		iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPos.x, "y", MGamesMenuPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuPos.x, "y", ShareMenuPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPos.x, "y", LBoardMenuPos.y,"time", 1.9, "delay",0.1,  "easetype", "spring"));
		iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPos.x, "y", AchMenuPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePos.x, "y", TitlePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		// Scheduled 1.9 s after the slide-in call, which is 0.1 s before the moves finish.
		Invoke("MenuAds", 1.9f);
	}
    void MenuAds(){
    }
	
	//DeTweenMainMenu Method
	private void DeTweenMainMenu()
	{
		//Revert GUITextures to PreBricated Positions
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPrePos.x, "y", PlayPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		// Targets are the positions captured in Start, so this sends each main-menu texture back
		// to where the scene placed it.
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPrePos.x, "y", SettingsPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePrePos.x, "y", StorePrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(MGamesMenu.gameObject, iTween.Hash("x", MGamesMenuPrePos.x, "y", MGamesMenuPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(ShareMenu.gameObject, iTween.Hash("x", ShareMenuuPrePos.x, "y", ShareMenuuPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(LBoardMenu.gameObject, iTween.Hash("x", LBoardMenuPrePos.x, "y", LBoardMenuPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(AchMenu.gameObject, iTween.Hash("x", AchMenuPrePos.x, "y", AchMenuPrePos.y, "time", 1.9,  "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePrePos.x, "y", TitlePrePos.y, "time", 1.9, "delay",0.1,  "easetype", "spring"));
		
	}
	
	//TweenSettings Method 
	private void TweenSettings()
	{
		//Draw GUITextures
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPos.x, "y", HomeSetPos.y, "time", 1.9,"delay", 0.1,"easetype", "spring"));
		// Reached only through Invoke from the main-menu Settings click.
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPos.x, "y", MGamesSetPos.y,"time", 1.9,"delay",0.1 ,"easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPos.x, "y", SoundSetPos.y,"time", 1.9,"delay",0.1 ,"easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPos.x, "y", LogoSetPos.y,"time", 1.9,"delay",0.1 ,"easetype", "spring"));
		iTween.MoveTo(SetTitle.gameObject, iTween.Hash("x", SetTitlePos.x, "y", SetTitlePos.y,"time", 1.9,"delay",0.1 ,"easetype", "spring"));
	}
	
	//DeTweenSettings Method
	private void DeTweenSettings()
	{
		//Revert GUITextures to PreBricated Positions
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPrePos.x, "y", HomeSetPrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		// Mirror of TweenSettings, using the recorded scene positions as targets.
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPrePos.x, "y", MGamesSetPrePos.y, "time", 1.9, "delay",0.1,"easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPrePos.x, "y", SoundSetPrePos.y, "time", 1.9,"delay",0.1, "easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPrePos.x, "y", LogoSetPrePos.y,"time", 1.9,"delay",0.1, "easetype", "spring"));
		iTween.MoveTo(SetTitle.gameObject, iTween.Hash("x", SetTitlePrePos.x, "y", SetTitlePrePos.y, "time", 1.9, "delay",0.1,"easetype", "spring"));
	}
	
	//TweenStore Method 
	private void TweenStore()
	{
		//Draw GUITextures from direction
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePos.x, "y", HomeStorePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		// The offer panels sit at x 0.1, 0.4 and 0.7 with y 0.3, and the Buy buttons at x 0.14,
		// 0.436 and 0.745 with y 0.2, each just right of its panel's left edge and lower on
		// screen.
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPos.x, "y", NoAddsPos.y, "time", 1.9,  "delay", 0.1,"easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPos.x, "y", UnlockCnLPos.y,"time", 1.9,"delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPos.x, "y", UnlockCrocsPos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1Pos.x, "y", Buy1Pos.y, "time", 1.9,  "delay" , 0.1,"easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2Pos.x, "y", Buy2Pos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3Pos.x, "y", Buy3Pos.y, "time", 1.9,  "delay", 0.1,  "easetype", "spring"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePos.x, "y", StoreTitlePos.y, "time", 1.9,  "delay" , 0.1,"easetype", "spring"));
	}
	
	//DeTweenStore Method
	private void DeTweenStore()
	{
		//Revert GUITextures to PreBricated Positions
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePrePos.x, "y", HomeStorePrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
		// Mirror of TweenStore, using the recorded scene positions as targets.
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPrePos.x, "y", NoAddsPrePos.y, "time", 1.9,"delay",0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPrePos.x, "y", UnlockCnLPrePos.y, "time", 1.9, "delay",0.1,"easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPrePos.x, "y", UnlockCrocsPrePos.y,"time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1PrePos.x, "y", Buy1PrePos.y,"time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2PrePos.x, "y", Buy2PrePos.y,"time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3PrePos.x, "y", Buy3PrePos.y,"time", 1.9, "delay",0.1, "easetype", "spring"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePrePos.x, "y", StoreTitlePrePos.y, "time", 1.9, "delay",0.1, "easetype", "spring"));
	}
	
	//Fullscreen GUITexture Sizer 
	private float buildTexPageWidth = 1280f;
	/// <summary>
	/// 1280 x 800 is the reference screen that the pixel sizes passed to GuiTextureSizer are
	/// measured against.
	/// </summary>
	private float buildTexPageHeight = 800f;
	
	/// <summary>
	/// Makes the texture cover the same fraction of the screen as on the reference size, scaling
	/// each axis separately: Play's 124x124 on 1920x1080 becomes 186 x 167.4 pixels, so square art
	/// stretches when the aspect ratio is not 16:10. The inset starts at 0,0, so the texture's
	/// lower-left corner sits at its transform position.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(0,0, (Screen.width * (textureWidth/buildTexPageWidth)),
			(Screen.height * (textureHeight/buildTexPageHeight)));
	}
	
	
	/// <summary>
	/// Static, so it is shared by every MenuHandler and kept between scene loads; within this class
	/// only TweenMainMenu changes it.
	/// </summary>
	public static int showedtimes = 0;
}
