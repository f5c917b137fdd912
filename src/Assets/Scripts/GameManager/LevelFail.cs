/*
 * Shows the level-failed screen. Start sizes the board and buttons for the current screen and
 * slides them in with iTween. Each left click is then checked against the retry, home and
 * more-games buttons.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {	
	
	public GUITexture Title;
	public GUITexture Board;
	
	public GUITexture RetryButton;
	public GUITexture Mgames;
	public GUITexture Home;
	
	
	
	private float buildTexPageWidth=1280f;
	private float buildTexPageHeight=800f;
	
	void Start () {

		GuiTextureSizer(Board,844f,433f);
		GuiTextureSizer(Title,491f,95f);
		GuiTextureSizer(RetryButton,126f,124.5f);
		
		GuiTextureSizer(Mgames,84f,83f);
		GuiTextureSizer(Home,84f,83f);

		iTween.MoveTo(Board.gameObject,iTween.Hash("x",0.2f,"y",0.2f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject,iTween.Hash("x",0.32f,"y",0.80f,"time",0.1,"delay",0.1,"easetype","spring"));
		
		
		iTween.MoveTo(Mgames.gameObject,iTween.Hash("x",0.750f,"y",0.320f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject,iTween.Hash("x",0.25f,"y",0.32f,"time",0.1,"delay",0.1,"easetype","spring"));

		// The retry button arrives last, 0.3 seconds after the rest.
		iTween.MoveTo(RetryButton.gameObject,iTween.Hash("x",0.48f,"y",0.35f,"time",0.1,"delay",0.4,"easetype","spring"));
		

		Invoke("LevelFailAd",0.35f);
	
	}


	void LevelFailAd()
	{
		// add
					print(" add in Level Fail");
	}
	void Update () {	
		
		InputActions();
		
	}
	
	
	
	void InputActions(){
		
		if (Input.GetMouseButtonDown(0)) {
			if(RetryButton.GetScreenRect().Contains(Input.mousePosition))
			{
				// Reloads the scene named from the "Level" preference saved by the level's
				// GameManager, e.g. 5 gives "Level5".
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
			}
			
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkMenu");
			}
			

			
			if(Mgames.GetScreenRect().Contains(Input.mousePosition))
			{
				IntegerAdsManager.Instance.ShowMoreGames();
			}
			
		}
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		
		guitextureName.pixelInset = new Rect(
			0, 
			0, 
			(Screen.width*(textureWidth/buildTexPageWidth)), 
			(Screen.height*(textureHeight/buildTexPageHeight)));
		
	}
}
