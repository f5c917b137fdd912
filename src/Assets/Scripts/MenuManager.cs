/*
 * Drives the main menu scene. It switches between the menu, settings, store, play and shark
 * selection panels through UIparent MoveInGUI/MoveOutGUI calls, while iTween animates the title,
 * bubble panel, popups and shark models. The shark being browsed is kept in the static
 * _sharkNumber, from 1 to 5. ChangeShark tweens that shark to the centre and sweeps the one left
 * behind off to the side, then completion callbacks such as TitlePosiReset and SetSharkPosi park
 * models back at a waiting x. Cash and purchase flags live in PlayerPrefs under SharkGameEnum
 * keys: BuyShark writes them, and SharkCheck, CheckLockUI and Update read them. Several steps are
 * delayed with Invoke; for example, CheckLockUI runs one second after the one-second shark tween
 * that ChangeShark starts.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	//GAME OBJECTS
	public static MenuManager _menuMgr;
	/// <summary>
	/// The shark currently shown, counted from 1, so shark n is _skarkPlayer[n - 1]. ChangeShark
	/// hides the previous button at 1 and the next button at 5, which keeps the value between 1 and
	/// 5.
	/// </summary>
	public static int _sharkNumber;
	public GameObject _bubblePanel, _underWaterShark, _prevBtn, _nextBtn, _mainCamera;
	/// <summary>
	/// Shark models indexed 0 to 4. ChangeShark, TitlePosiReset and SetSharkPosi address all five
	/// slots directly, so the array needs at least five entries.
	/// </summary>
	public GameObject[] _skarkPlayer;
	/// <summary>
	/// _sharkVisible and _sharkTeeth are walked with one shared index up to _sharkVisible.Length,
	/// so _sharkTeeth must be at least as long.
	/// </summary>
	public GameObject[] _sharkVisible;
	public GameObject[] _sharkTeeth;	
	
	
	//UI
	public UIparent 
	//PANELS	
	 	_settingsPage
		,_playGame
		,_storePage
		,_menuPage
		,_sharkDisplay
		,_sharkSelection
	//SHARKS
		, _shark1, _shark2, _shark3, _shark4, _shark5;
	
	//GAME VARIABLE
	public bool _buttonPressed;
	/// <summary>
	/// SharkSelection sets _surface, and BackToTheme reads and clears it to decide whether the
	/// current shark has to be swept off. SharkDisplay sets _underSea, and Start resets it.
	/// </summary>
	public static bool _surface, _underSea;
	public GUIText _cashText, _shark2Price, _shark3Price, _shark4Price, _shark5Price;
	public GUITexture _sharkBougt, _notEnoughMoney, buy1, buy2, buy3, buy4, _shark2Bubble, _shark3Bubble, _shark4Bubble, _shark5Bubble;
	public GUITexture _lock, _menuTitle, _menuBubble;
	
	void OnEnable()
	{
		//FIRST CHECK THE MENUMANAGER
		if(_menuMgr == null)
		{
			_menuMgr = this;	
		}	
	}
	
	void OnDisable()
	{
		//CLEAR THE MENUMANAGER
		if(_menuMgr != null)
		{
			_menuMgr = null;	
		}
	}
	
	/// <summary>
	/// Zero-length tweens snap both popups and the menu bubble to transparent and shrink the bubble
	/// panel to zero scale, so none of them shows until a panel brings it in. The two popup fades
	/// name PopUpClose as their completion callback.
	/// </summary>
	void Awake()
	{
		//BUBBLE_START
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine,
			"Oncomplete", "PopUpClose",
			"OnCompleteTarget", gameObject
		));	
		
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine,
			"Oncomplete", "PopUpClose",
			"OnCompleteTarget", gameObject
		));	
		
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 0,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));		
		//BUBBLE_END
	}

	// Use this for initialization
	void Start ()
	{		
		Input.multiTouchEnabled = false;
		
		// Shark models and their teeth start hidden. SharkOn shows them again once the selection
		// screen opens.
		for(int i=0; i<_sharkVisible.Length; i++)
		{
			_sharkVisible[i].renderer.enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}	
		
		//update ingame cash count
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
		
		//if the player clicks back on the shark selection
		if(StaticVariables._goToMenu=="SharkSelection")
		{			
			// When a scene sends the player back with _goToMenu set to SharkSelection, the
			// selection screen opens directly with the bubble panel kept at zero scale. The flag
			// is then set to LevelSelection, so the next time Start runs it takes the MenuUI
			// branch.
			iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash(
				"x", 0,
				"y", 0,
				"time", 0,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine
			));
			SharkSelection();
			StaticVariables._goToMenu = "LevelSelection";
		}
		else{ //or show the menu page
			MenuUI();
		}
		
		// These lines run after SharkSelection or MenuUI, so whichever branch ran, _underSea ends
		// false and _sharkNumber ends at 1.
		_buttonPressed = false;	
		//SET GAME VARIABLES
		_underSea = false;
		_sharkNumber = 1;
		
		// Time scale is reset to 1 regardless of what an earlier scene left it at.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//update ingame cash count
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	}
	
	//PLAY BUTTON
	public void PlayButton()
	{
		//BUBBLE_START
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0.5,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		
		// The title slides off to the left over two seconds. When it finishes, TitlePosiReset
		// snaps it back to its rest x and also parks the sharks next to the current selection.
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash(
			"x", -20.64811,
			"time", 2,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine,
			"OnComplete", "TitlePosiReset",
			"OnCompleteTarget", gameObject
		));	
		//BUBBLE_END
		
		_sharkSelection.MoveOutGUI();
		// Only _playGame ends on screen. The other panels are sent out whether or not they are
		// already off.
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveInGUI();
		_storePage.MoveOutGUI();
	}
	
	//SETTINGS BUTTON
	public void SettingsButton()
	{
		//BUBBLE_START
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0.5,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash(
			"x", -20.64811,
			"time", 2,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine,
			"OnComplete", "TitlePosiReset",
			"OnCompleteTarget", gameObject
		));	
		//BUBBLE_END
		
		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();		
		
		// The bubble panel grows to full size after a 0.2 s delay, the reverse of the zero scale
		// used by PlayButton and MenuUI.
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash(
			"x", 1,
			"y", 1,
			"time", 1,
			"delay",0.2,
			"easetype",iTween.EaseType.easeInOutSine
		));			
	}	
	
	//STORE BUTTON
	public void StoreButton()
	{
		//BUBBLE_START
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash(
			"x", -20.64811,
			"time", 2,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine,
			"OnComplete", "TitlePosiReset",
			"OnCompleteTarget", gameObject
		));	
		
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0.5,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		//BUBBLE_END
		
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();		
	}
	
	//MAIN MENU
	public void MenuUI()
	{		
		// The shark models are hidden one second later instead of at once.
		Invoke("SharkOff", 1f);
		
		// These graphics are re-enabled but stay invisible here: Awake faded the popups and bubble
		// to zero alpha, and the panel is scaled to zero just below.
		_notEnoughMoney.guiTexture.enabled = true;
		_sharkBougt.guiTexture.enabled = true;
		_menuBubble.guiTexture.enabled = true;
		_bubblePanel.gameObject.renderer.enabled = true;
		Time.timeScale = 1;		
		//BUBBLE_START
		iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash(
			"x", 0,
			"y", 0,
			"time", 0,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		
		// The menu bubble fades in only to 0.25 alpha, starting 0.8 s in, while the title slides
		// back to x 0.3.
		iTween.FadeTo(_menuBubble.gameObject, iTween.Hash(
			"alpha", 0.25,
			"time", 1,
			"delay",0.8f,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		
		iTween.MoveTo(_menuTitle.gameObject, iTween.Hash(
			"x", 0.3,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));	
		//BUBBLE_END
		
		_menuPage.MoveInGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();		
	}
	
	//RESET THE TITLE POSITION
	public void TitlePosiReset()
	{
		//RESET THE TITLE POSITION
		_menuTitle.gameObject.transform.position = new Vector3(3.710352f, 
																_menuTitle.gameObject.transform.position.y,
																_menuTitle.gameObject.transform.position.z);
		//RESET THE SHARK POSITION
		if(_sharkNumber==1)
		{
			// This method is the completion callback of the title slide-outs and of ChangeShark's
			// exit tweens. Besides resetting the title x, it parks the neighbours of the current
			// shark at x -53.02177, taking y and z from _underWaterShark. Shark 1 has only one
			// neighbour, index 1.
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber==2)
		{
			// Example: after a move from shark 3 back to 2, _sharkNumber is 2, so indices 0 and 2
			// are parked, which covers whichever shark just left.
			_skarkPlayer[0].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		}	
		else if(_sharkNumber==3)
		{
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber==4)
		{
			_skarkPlayer[4].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber==5)
		{
			// Shark 5 has only one neighbour, index 3.
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		}
	}

	//SHARK SELECTION
	public void SharkSelection()
	{		
		// Buy UI for sharks the player already owns is hidden before the screen slides in.
		SharkCheck();
		// The screen always opens on shark 1 with the previous button hidden.
		_sharkNumber = 1;
		_prevBtn.gameObject.SetActive(false);
		_surface = true;
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		
		// The argument 2 matches neither direction value (1 or 0). So this call only centres shark
		// 1, sets the buttons and schedules CheckLockUI, without sending any other shark off.
		ChangeShark(2);
		// The models reappear 0.2 s later.
		Invoke("SharkOn", 0.2f);
	}
	
	//SHARK DISPLAY
	public void SharkDisplay()
	{
		//UPDATE SHARK POSITION
		_underSea = true;
		// The underwater shark is placed at the waiting x with its own y and z, then tweened to
		// -4.425316, the same centre x that ChangeShark uses.
		_underWaterShark.gameObject.transform.position = new Vector3(-53.02177f, 
																 _underWaterShark.gameObject.transform.position.y,
																 _underWaterShark.gameObject.transform.position.z);
		//SEND OUT OLD SCREEN AND BRING IN NEW ONE
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();		
			
		// BRINGS THE SHARK UP TO THE CENTER
		iTween.MoveTo(_underWaterShark.gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
		));
	}
	
	//BACK TO THEME SCREEN FUNCTION
	public void BackToTheme()
	{
		// The models are hidden after one second, the length of the sweep tween below.
		Invoke("SharkOff", 1f);
		
		_lock.guiTexture.enabled = false;
		print ("back surface: " + _surface);
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_playGame.MoveInGUI();
		
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();
		_shark5.MoveOutGUI();
		
		// This runs only when leaving shark selection. The current shark (index _sharkNumber - 1)
		// is swept to x 100, and SetSharkPosi then parks all five. _surface is cleared first, so a
		// second call skips this block.
		if(_surface) //BRINGS THE SHARK TO THE TOP OF THE WATER
		{
			_surface = false;
			if(_sharkNumber==1)	//SHARK 1
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "SetSharkPosi",
				"OnCompleteTarget", gameObject
			));	
			}
			else if(_sharkNumber==2)	//SHARK 2
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "SetSharkPosi",
				"OnCompleteTarget", gameObject
			));	
			}
			else if(_sharkNumber==3)	//SHARK 3
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "SetSharkPosi",
				"OnCompleteTarget", gameObject
			));	
			}
			else if(_sharkNumber==4)	//SHARK 4
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "SetSharkPosi",
				"OnCompleteTarget", gameObject
			));	
			}
			else if(_sharkNumber==5)	//SHARK 5
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "SetSharkPosi",
				"OnCompleteTarget", gameObject
			));	
			}
		}
	}
	
	//SHARK SELECTION FUNCTION
	public void ChangeShark(int _nextButton)
	{
		// This method reads _sharkNumber, so the caller must have set it to the new shark before
		// calling. The button checks below keep the next call between 1 and 5.
		if(_sharkNumber>1)
		{
			_prevBtn.gameObject.SetActive(true);
		}
		else
		{
			_prevBtn.gameObject.SetActive(false);
		}
		
		if(_sharkNumber<5)
		{
			_nextBtn.gameObject.SetActive(true);	
		}
		else
		{
			_nextBtn.gameObject.SetActive(false);
		}
		
		
		// In each branch the new shark tweens to the centre x, and CheckLockUI runs when the
		// one-second tween ends. _nextButton chooses which shark is swept to x 100: 1 sends the
		// one below (index _sharkNumber - 2), 0 sends the one above (index _sharkNumber), and any
		// other value sends none. Example: moving from 2 to 3 with 1 sends index 1 (shark 2) out,
		// and TitlePosiReset parks it afterwards.
		if(_sharkNumber==1)	//SHARK 1
		{
			iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
			));		
			
			Invoke("CheckLockUI", 1f);
			
			_shark1.MoveInGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			// Only in the shark 1 branch is the sweep gated on _buttonPressed, which Start sets to
			// false.
			if(_buttonPressed)
			{
				if(_nextButton==1)
				{
					iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash(
					"x", 100,
					"time", 1,
					"delay",0,
					"easetype",iTween.EaseType.easeInOutSine,
					"OnComplete", "TitlePosiReset",
					"OnCompleteTarget", gameObject
					));	
				}
				else if(_nextButton==0)
				{
					iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash(
					"x", 100,
					"time", 1,
					"delay",0,
					"easetype",iTween.EaseType.easeInOutSine,
					"OnComplete", "TitlePosiReset",
					"OnCompleteTarget", gameObject
					));
				}
			}
		}
		else if(_sharkNumber==2)	//SHARK 2
		{
			iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
			));
			
			Invoke("CheckLockUI", 1f);
			
			// The info panels of far sharks are sent out here. The panel of the shark just left is
			// sent out in its own branch below.
			_shark2.MoveInGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			if(_nextButton==1)
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark1.MoveOutGUI();
			}
			else if(_nextButton==0)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark3.MoveOutGUI();
			}
		}
		else if(_sharkNumber==3)	//SHARK 3
		{
			iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
			));
			
			Invoke("CheckLockUI", 1f);
			
			_shark1.MoveOutGUI();
			_shark3.MoveInGUI();
			_shark5.MoveOutGUI();
			if(_nextButton==1)
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark2.MoveOutGUI();
			}
			else if(_nextButton==0)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark4.MoveOutGUI();
			}
		}
		else if(_sharkNumber==4)	//SHARK 4
		{
			iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
			));
			
			Invoke("CheckLockUI", 1f);
			
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark4.MoveInGUI();
			if(_nextButton==1)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark3.MoveOutGUI();
			}
			else if(_nextButton==0)
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark5.MoveOutGUI();
			}
		}
		else if(_sharkNumber==5)	//SHARK 5
		{
			iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash(
			"x", -4.425316,
			"time", 1,
			"delay",0,
			"easetype",iTween.EaseType.easeInOutSine
			));
			
			Invoke("CheckLockUI", 1f);
			
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark5.MoveInGUI();
			// Shark 5 can be reached only from shark 4, because the next button is hidden at 5, so
			// only direction 1 is handled.
			if(_nextButton==1)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash(
				"x", 100,
				"time", 1,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"OnComplete", "TitlePosiReset",
				"OnCompleteTarget", gameObject
				));	
				_shark4.MoveOutGUI();
			}
		}
	}
	
	//RESET THE SHARK POSITION
	private void SetSharkPosi()
	{
		print ("SetSharkPosi Called");
		
		// iTween calls this by name when BackToTheme's sweep completes. It parks all five models
		// at x -63.02177, further left than the -53.02177 that TitlePosiReset uses, with y and z
		// from _underWaterShark.
		_skarkPlayer[0].gameObject.transform.position = new Vector3(-63.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[1].gameObject.transform.position = new Vector3(-63.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[2].gameObject.transform.position = new Vector3(-63.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[3].gameObject.transform.position = new Vector3(-63.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[4].gameObject.transform.position = new Vector3(-63.02177f, 
															 _underWaterShark.gameObject.transform.position.y,
															 _underWaterShark.gameObject.transform.position.z);
	}

	//BUY A SHARK
	public void BuyShark(int sharkbuy)
	{
		// Shark n (2 to 5) costs 5000 × (n − 1) and sets the flag _sharkBought[n − 2]; any other
		// value does nothing. Example: BuyShark(3) with 12000 cash leaves 2000 and sets
		// _sharkBought[1] to 1, while with 9000 only the not-enough-money popup fades in. The
		// check uses >=, so having exactly the price is enough.
		if(sharkbuy == 2)	//SHARK 2
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, (PlayerPrefs.GetInt(SharkGameEnum._inGameCash))-5000);
				// Cash and the owned flag are written to PlayerPrefs, so Update shows the new
				// total next frame. The sharkBought popup then fades in and the lock icon is
				// hidden.
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
				
				//ACTIVATE THE BUY SHARK UI
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
				
				//SET SHARK TO ACTIVE
				_lock.guiTexture.enabled = false;
			}
			else //ELSE NO
			{
				//ACTIVATE THE BUY NO SHARK UI
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
			}
		}
		else if(sharkbuy == 3)	//SHARK 3
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, (PlayerPrefs.GetInt(SharkGameEnum._inGameCash))-10000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
				
				//ACTIVATE THE BUY SHARK UI
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
				
				//SET SHARK TO ACTIVE
				_lock.guiTexture.enabled = false;
			}
			else //ELSE NO
			{
				//ACTIVATE THE BUY NO SHARK UI
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
			}
		}
		else if(sharkbuy == 4)	//SHARK 4
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, (PlayerPrefs.GetInt(SharkGameEnum._inGameCash))-15000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2], 1);
				
				//ACTIVATE THE BUY SHARK UI
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
				
				//SET SHARK TO ACTIVE
				_lock.guiTexture.enabled = false;
			}
			else //ELSE NO
			{
				//ACTIVATE THE BUY NO SHARK UI
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
			}
		}
		else if(sharkbuy == 5)	//SHARK 5
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash, (PlayerPrefs.GetInt(SharkGameEnum._inGameCash))-20000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3], 1);
				
				//ACTIVATE THE BUY SHARK UI
				iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
				
				//SET SHARK TO ACTIVE
				_lock.guiTexture.enabled = false;
			}
			else //ELSE NO
			{
				//ACTIVATE THE BUY NO SHARK UI
				iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
				"alpha", 1,
				"time", 0.5,
				"delay",0,
				"easetype",iTween.EaseType.easeInOutSine,
				"Oncomplete", "PopUpClose",
				"OnCompleteTarget", gameObject
				));
			}
		}
	}
	
	//CLOSE THE POPUP BUBBLE UI
	private void PopUpClose()
	{
		// iTween calls this by name after a popup fade from Awake or BuyShark. Both popups fade
		// back to transparent after 0.2 s. These tweens again name PopUpClose on completion, so
		// each finished fade starts another fade to zero.
		iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0.5,
			"delay",0.2,
			"easetype",iTween.EaseType.easeInOutSine,
			"Oncomplete", "PopUpClose",
			"OnCompleteTarget", gameObject
		));
		
		iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash(
			"alpha", 0,
			"time", 0.5,
			"delay",0.2,
			"easetype",iTween.EaseType.easeInOutSine,
			"Oncomplete", "PopUpClose",
			"OnCompleteTarget", gameObject
		));
	}
	
	//CHECK IF THE PLAYER HAS BOUGHT THE SHARKS
	public void SharkCheck()
	{
		//CHECK IF PLAYER HAS BOUGHT SHARK 2
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
		{
			// _sharkBought[0] stands for shark 2, matching BuyShark. Only owned sharks have their
			// price, buy button and bubble hidden; nothing here shows them again for sharks that
			// are not owned.
			_shark2Price.text = string.Empty;
			buy1.guiTexture.enabled = false;		
			_shark2Bubble.guiTexture.enabled = false;
		}
		
		//CHECK IF PLAYER HAS BOUGHT SHARK 3
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
		{
			_shark3Price.text = string.Empty;
			buy2.guiTexture.enabled = false;
			_shark3Bubble.guiTexture.enabled = false;
		}
		
		//CHECK IF PLAYER HAS BOUGHT SHARK 4
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
		{
			_shark4Price.text = string.Empty;
			buy3.guiTexture.enabled = false;
			_shark4Bubble.guiTexture.enabled = false;
		}
		
		//CHECK IF PLAYER HAS BOUGHT SHARK 5
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
		{
			_shark5Price.text = string.Empty;
			buy4.guiTexture.enabled = false;
			_shark5Bubble.guiTexture.enabled = false;
		}	
	}
	
	//CHECK IF THE LOCK ICON IS NEEDED
	public void CheckLockUI()
	{
		// This runs one second after ChangeShark, once the chosen shark has arrived. Shark 1 never
		// shows the lock; sharks 2 to 5 show it until _sharkBought[n − 2] is 1.
		if(_sharkNumber==1)
		{
			_lock.guiTexture.enabled = false;
		}
		if(_sharkNumber==2)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0])==1)
			{
				_lock.guiTexture.enabled = false;
			}
			else
			{
				_lock.guiTexture.enabled = true;
			}
		}
		if(_sharkNumber==3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1])==1)
			{
				_lock.guiTexture.enabled = false;
			}
			else
			{
				_lock.guiTexture.enabled = true;
			}
		}
		if(_sharkNumber==4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2])==1)
			{
				_lock.guiTexture.enabled = false;
			}
			else
			{
				_lock.guiTexture.enabled = true;
			}
		}
		if(_sharkNumber==5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3])==1)
			{
				_lock.guiTexture.enabled = false;
			}
			else
			{
				_lock.guiTexture.enabled = true;
			}
		}
	}
	
	//TURN THE SHARKS OFF
	private void SharkOff()
	{
		// MenuUI and BackToTheme call this through Invoke.
		for(int i=0; i<_sharkVisible.Length; i++)
		{
			_sharkVisible[i].renderer.enabled = false;
			_sharkTeeth[i].gameObject.SetActive(false);
		}	
	}
	
	//TURN THE SHARKS BACK ON
	private void SharkOn()
	{
		// SharkSelection calls this through Invoke 0.2 s after it opens.
		for(int i=0; i<_sharkVisible.Length; i++)
		{
			_sharkVisible[i].renderer.enabled = true;
			_sharkTeeth[i].gameObject.SetActive(true);
		}	
	}
}
