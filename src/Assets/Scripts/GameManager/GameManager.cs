/*
 * Runs one level scene. Start picks or restores the kill target, reads the level number from the
 * scene name, sizes the win-board textures and requests a gameplay ad. Update compares the static
 * TargetsFinished counter with LevelTarget. Once the target is reached, it plays win music, hides
 * the HUD and, one second later, runs FinishLevel. FinishLevel saves unlock progress and then runs
 * LevelCompleteUI for scores, cash and ads. LevelHasFailed is the public failure path. The
 * checkAdd flag, reset in Start, lets only one of the completion or failure ad calls be scheduled
 * per scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	//ScoreHUD
	public GUIText ScoreHUD;

	//Game Play Variables
	public int LevelTarget;
	public static int TargetsFinished;
	/// <summary>
	/// Set to LevelTarget in Start for a new mission; being static, it outlives this instance.
	/// </summary>
	public static int _killnumber = 0;
	public static bool LevelCompleted;
	
	//Level Object Rendering
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GUITexture Share;
	public GameObject WishBoard;
	public GameObject Controlls;
	public GameObject gameHUD;
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	
	//Level Decider
	public int CurrentLevel=0;
	public int Bonus;

	//task
	public static int TargetRef;
	/// <summary>
	/// Lower bound for the next random target; copied from StaticVariables._presentKillTask in
	/// Start and raised by one after each draw.
	/// </summary>
	public static int _prevTask;

	// LevelComplete GUI
	public UIparent _LevelWinPage;
	public UIparent _GameWinPage;
	public GUIText ScoreText;
	public GUIText TotalScore;
	public GUIText BonusScore;

	//sound...........
	public AudioSource _peopleScream;
	public AudioSource _levelFailMusic;
	public AudioSource _winMusic;
	/// <summary>
	/// Stays 0 until LevelHasFailed first plays the fail music, then becomes 1 so repeated calls do
	/// not restart it.
	/// </summary>
	public int _levelFailMusicPlay=0;
	/// <summary>
	/// Shared reference to an enabled instance; OnEnable only sets it when empty, and OnDisable
	/// clears it whenever it is set.
	/// </summary>
	public static GameManager _gameManagerScript;

	/// <summary>
	/// Set once a level-complete or level-fail ad is scheduled, so the other path cannot schedule a
	/// second one.
	/// </summary>
	public bool checkAdd = false;

	void OnEnable ()
	{
		//initializing the singleton class
		if(_gameManagerScript == null)
		{
			_gameManagerScript = this;
		}

	}
	void OnDisable ()
	{
		if(_gameManagerScript != null)
		{
			_gameManagerScript = null;
		}
		
	}

	void Start () {

		checkAdd=false;
		_levelFailMusicPlay=0;
		_peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").audio;
		_levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").audio;
		_winMusic = GameObject.FindGameObjectWithTag("WinMusic").audio;

		_prevTask=StaticVariables._presentKillTask;

		gameHUD =GameObject.Find("HealthBarObjs");
	
		// New mission: draw a target. Unity's integer Random.Range excludes its upper bound, so
		// with _prevTask 3 and _limitInc 6 the target is 3, 4 or 5; _prevTask rises by one after
		// the draw, and _limitInc grows up to 15.
		if(StaticVariables._retryMission==false)
		{

			// Once the stored task reaches 12, the range restarts from 3.
			if(StaticVariables._presentKillTask>=12) {StaticVariables._presentKillTask=3; _prevTask=3;}
		
		LevelTarget=Random.Range(_prevTask++,StaticVariables._limitInc);
		if(StaticVariables._limitInc<15){ StaticVariables._limitInc++; }
		
		_killnumber=LevelTarget;

		StaticVariables._presentKillTask=LevelTarget;


		}
		else
		{
			// Retry: reuse the target stored by LevelHasFailed so the same task is played again.
			LevelTarget=StaticVariables._presentKillTask;
		}
		TargetRef=LevelTarget;
		CounterText=GameObject.Find("CounterText").guiText;
		// Resets any time scale left by an earlier scene.
		Time.timeScale=1.0f;
		WishBoard.gameObject.SetActive(false);
		TargetsFinished=0;
		LevelCompleted=false;
		AssignCurrentLevel();

		// LevelComplete and LevelFail read this key to know which level to show or reload.
		PlayerPrefs.SetInt("Level",CurrentLevel);

		Controlls=GameObject.Find("Controlls");

		//Assign TexturePos
		GuiTextureSizer(CongratsBoard,852f,606f);
		GuiTextureSizer(NextButton,84f,83f);
		ScoreHUD=GameObject.Find("ScoreHUD").guiText;
		GuiTextureSizer(Share,84f,83f);
		
		CongratsBoard.transform.position = new Vector3 (0.2f,0.15f,0.0f);
		NextButton.transform.position = new Vector3 (0.65f,0.2f,1.0f);
		Share.transform.position = new Vector3 (0.4f,0.2f,1.0f);

		// add
		IntegerAdsManager.Instance.ShowAd(GameState.GAME_PLAY);

		print("calling add in INGAME");

	
	}
	
	void Update () {
		//SHOWING SCORE//
		ScoreHUD.text=PlayerPrefs.GetInt("LevelScore").ToString();
		// LevelCompleted makes this block run once; a failed level (TimeManager.LevelFailed)
		// blocks completion even if the count is reached.
		if(TargetsFinished>=LevelTarget&&TimeManager.LevelFailed!=true&&LevelCompleted==false){
				LevelCompleted=true;
			
			//sound
			if(_peopleScream.isPlaying){ _peopleScream.Stop(); }
			
			if(!_winMusic.isPlaying){_winMusic.Play();}

				Invoke("FinishLevel",1.0f);
				Debug.Log("Level Complete");
			
				// GameObject.Find only returns active objects, so this needs the HUD still active
				// at this point.
				GameObject.Find("HealthBarObjs").SetActive(false);

			//FINISHED HERE.
		}
		
		//Input
		InputActions();
		
	}
	
	
	void InputActions(){
		
		
	}
	
	void AssignCurrentLevel(){
		
		// The scene name minus its first five characters must parse as an integer, e.g. "Level7"
		// gives 7; anything else makes int.Parse throw.
		string _levelName = Application.loadedLevelName;
		string _level=_levelName.Substring(5);
		CurrentLevel=int.Parse(_level);
		StaticVariables._currentLevel=CurrentLevel;
		StaticVariables._nextLevel=CurrentLevel+1;
		Debug.Log("Curr Level Is _"+CurrentLevel);
	}
	
	void FinishLevel(){
		
		Controlls.gameObject.SetActive(false);
		
		// Only raises the stored unlock value and never lowers it, so replaying an earlier level
		// keeps later progress.
		if(CurrentLevel+1>PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked))
		{
			PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked,(CurrentLevel+1));
		}
		LevelCompleteUI();
						
	}
	
	void OnGUI(){
		CounterText.text=TargetsFinished.ToString()+"/"+LevelTarget.ToString();
	}

	//GUI TEXT RESIZER SCRIPT
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
		
		// Anchors the inset at the texture origin and scales width and height separately, e.g. 84
		// pixels wide on a 1920-wide screen becomes 1920*84/1280 = 126 pixels.
		guitextureName.pixelInset = new Rect(
			0, 
			0, 
			(Screen.width*(textureWidth/buildTexPageWidth)), 
			(Screen.height*(textureHeight/buildTexPageHeight)));
		
	}

	void LevelCompleteUI()
	{
		_LevelWinPage.MoveInGUI();

		// Integer Random.Range(4,6) yields 4 or 5, so level 3 gets a bonus of 120 or 150.
		Bonus=CurrentLevel*10*Mathf.RoundToInt(Random.Range(4,6)); 
		
		// The running total gains this level's score plus the bonus.
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore")+Bonus);
		ScoreText.text=PlayerPrefs.GetInt("LevelScore").ToString();
		
		
		TotalScore.text=PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text=Bonus.ToString();
		
		
		// Cash reward by level score: under 500 gives 250, 500 to 999 gives 300, 1000 to 1999
		// gives 500, 2000 to 2999 gives 750, and 3000 or more gives 1000.
		if(PlayerPrefs.GetInt("LevelScore")<500)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+250);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=500 && PlayerPrefs.GetInt("LevelScore")<1000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+300);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=1000 && PlayerPrefs.GetInt("LevelScore")<2000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+500);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=2000 && PlayerPrefs.GetInt("LevelScore")<3000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+750);
		}
		else if(PlayerPrefs.GetInt("LevelScore")>=3000)
		{
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash)+1000);
		}
		
		if(checkAdd==false)
		{
			// add
			checkAdd=true;
		Invoke("LevelCompletedADD",0.01f);
		}
		//rate 

		if(StaticVariables._lvl1played==1 && CurrentLevel==1)//1
		{
			// Each of these branches asks for a rating prompt through a static call on an Android
			// Java class; which branch runs depends on CurrentLevel and that level's played flag.
			print("Rate");
			AndroidJavaClass _unityplayer = new AndroidJavaClass("com.example.passmsg.MainActivity"); 
			_unityplayer.CallStatic("SHOWRATING");
		}//2
		else if(StaticVariables._lvl2played==1 && CurrentLevel==2)
		{
			print("Rate");	
			AndroidJavaClass _unityplayer = new AndroidJavaClass("com.example.passmsg.MainActivity"); 
			_unityplayer.CallStatic("SHOWRATING");
		}//3
		else if(StaticVariables._lvl3played==0 && CurrentLevel==3)
		{
			print("Rate");
			AndroidJavaClass _unityplayer = new AndroidJavaClass("com.example.passmsg.MainActivity"); 
			_unityplayer.CallStatic("SHOWRATING");
		}
		
	}

	void GameCompleteUI()
	{
	
		
	}

	public void LevelHasFailed()
	{
		if(_peopleScream.isPlaying) {_peopleScream.Stop();}

		// Fail music starts at most once per scene, because _levelFailMusicPlay stays 1 after the
		// first call.
		if(!_levelFailMusic.isPlaying && _levelFailMusicPlay==0){_levelFailMusic.Play();_levelFailMusicPlay=1;}

		// Stored so that Start reuses this target when StaticVariables._retryMission is true.
		StaticVariables._presentKillTask=LevelTarget;

		gameHUD.gameObject.SetActive(false);
		Controlls.gameObject.SetActive(false);
		if(checkAdd==false)
		{
			// The ad call is delayed slightly through Invoke, and checkAdd stops repeated calls
			// from queuing it again.
			Invoke("LevelFailed",0.02f);
			checkAdd=true;
		
		}

	}

	void LevelFailed()
	{
		// add
		print("calling add in LEVEL FAIL");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}

	void LevelCompletedADD()
	{
		// add
		print("calling add in LEVEL COMP");
		IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	}
	
}
