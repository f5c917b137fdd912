/*
 * Shows a loading screen, waits one second, then loads the scene named in the static LevelToGo.
 * The level-complete and level-select screens set LevelToGo before opening this scene. Meanwhile
 * the loader texture cycles through four images every 0.4 seconds and its alpha pulses.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	public GUITexture BG;
	public GUITexture Loader;
	public Texture[] LoaderImg;
	
	private int LoaderIndex;
	private int TextIndex;
	public float alpha;
	
	public Color LoaderColor;
	public bool increment;
	
	public static bool intoGame;
	
	public GUIText TaskText;
	public GUIText taskTitle;
	
	public static string LevelToGo=string.Empty;
	
	//SetString
	private string TaskRef;
	private string TypeText;
	
	private float TimeGap;
	
	private float buildTexPageWidth=1280f;
	private float buildTexPageHeight=800f;
	
	
	void Start () {
		
		taskTitle.text=string.Empty;
		
		alpha=0.5f;
		LoaderIndex=1;
		InvokeRepeating("UpdateLoader",0.0f,0.4f);
		// Passing the base size itself makes the background fill the screen.
		GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(Loader,260.5f,27.5f);
		
		TimeGap=0f;
		
		TextIndex=0;
		TaskText.text=string.Empty;
		
		Invoke("GoToLevel",1f);
	}
	
	void Update () {
		
		LoaderColor.a=alpha;
		Loader.color=LoaderColor;
		
		if(increment==false)
		{
			alpha-=0.5f*Time.deltaTime;
		}
		else
		{
			alpha+=0.5f*Time.deltaTime;
		}
		
		// Alpha bounces between about 0.2 and 1, changing by 0.5 per second.
		if(alpha>1)
		{
			increment=false;
		}
		
		if(alpha<0.2)
		{
			increment=true;
		}
		
		
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		
		guitextureName.pixelInset = new Rect(
			0, 
			0, 
			(Screen.width*(textureWidth/buildTexPageWidth)), 
			(Screen.height*(textureHeight/buildTexPageHeight)));
		
	}
	void UpdateLoader()
	{
		LoaderIndex++;
		
		// Cycles images 1 to 4, so LoaderImg needs at least four entries; the first call, at time
		// zero, shows the second image.
		if(LoaderIndex>4)
		{
			LoaderIndex=1;
		}
		
		Loader.texture=LoaderImg[LoaderIndex-1];
	}
	
	
	void GoToLevel()
	{
		// Cleared as the target scene is loaded.
		intoGame=false;
		Application.LoadLevel(LevelToGo);
	}

}
