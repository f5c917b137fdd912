/*
 * Runs an underwater level. It manages a health bar that shrinks with hunger every frame, refills
 * when fish are eaten and drops on mine hits, plus a score whose cash reward is shown by bracket,
 * and the fail sequence when health runs out. Health is the height of the bar's pixel inset,
 * capped at its starting height. At zero, Update flags the shark dead, and two seconds later
 * GameFailUnderWater saves the cash to PlayerPrefs, shows the end UI and then triggers an ad.
 * Other scripts reach the manager through _gameMgrUW while it is enabled.
 */
using UnityEngine;

public class GameManagerUW : MonoBehaviour
{

    public static GameManagerUW _gameMgrUW;

    public GUIText _scoreCount;
    public GUIText _inCashDisplay;
    public GUIText _cashDisplay;
    public GUIText _HighestScore;
    public GUIText _presentScore;
    public GUITexture _healthBar;
    public float _hungerSpeed;
    public float _healthBarValue;
    private bool _sharkStarved;

    public GameObject _bubbleMenu;
    public GameObject _ray;
    public GameObject _sharkBody;
    public GameObject _adFREE;
    public GameObject _starvedPage;
    public GameObject _pausePage;
    public GameObject _playArea;
    public GameObject _sharkPlayer;

    public UIparent _levelEndUI;

    public Texture[] _sharkTextures;

    private int _checkCounter;
    private int _hungerCounter;

    private float GUIPageWidth = 1280;          
    private float GUIPageHeight = 800;

    private bool calledDead;
    
    public AudioSource _winMusic;
    public AudioSource _eatingSound;
    public AudioSource _BombSound;

    public GUITexture _joystick;

    void OnEnable()
    {
        // Only the first enabled instance claims the static, but OnDisable clears it whichever
        // instance is disabled.
        if (_gameMgrUW == null)
        {
            _gameMgrUW = this;
        }
    }

    void OnDisable()
    {
        if (_gameMgrUW != null)
        {
            _gameMgrUW = null;
        }
    }

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {   
        // Scales the joystick to this screen relative to the 1280×800 layout size.
        this.GuiTextureSizer(_joystick);
        _adFREE = GameObject.FindGameObjectWithTag("AdFREE");
        _winMusic = GameObject.FindGameObjectWithTag("WinMusic").audio;
        _eatingSound = GameObject.FindGameObjectWithTag("Eating").audio;
        _BombSound = GameObject.FindGameObjectWithTag("UnderWaterMine").audio;
        
        _adFREE.SetActive(false);
        _cashDisplay.text = " ";
        _checkCounter = -1;
        _hungerCounter = 0;

        // _sharkSelected 1–5 picks texture 0–4; any other value leaves the material's texture
        // unchanged.
        if (StaticVariables._sharkSelected == 1) {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[0];
        }
        else if (StaticVariables._sharkSelected == 2) {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[1];
        }
        else if (StaticVariables._sharkSelected == 3) {
            print("Entered 3rd Texture");
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[2];
        }
        else if (StaticVariables._sharkSelected == 4) {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[3];
        }
        else if (StaticVariables._sharkSelected == 5) {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[4];
        }

        // The bar's starting height is the maximum health, and hunger speed starts at 10% of it,
        // so a 200-pixel bar gives 20.
        _healthBarValue = _healthBar.pixelInset.height;
        _hungerSpeed = _healthBarValue / 100 * 10;
        calledDead = false;
        StaticVariables._sharkDead = false;
        _sharkStarved = false;

        StaticVariables._levelScore = 0;
        _pausePage.SetActive(false);

        print("calling add in INGAME");
    }

    // Update is called once per frame
    void Update()
    {
        // Raises hunger by 2 at every 300-second mark. The modulo test matches only the first 0.1
        // s after each mark, and the counter makes it fire once: at 300.05 s, 300.05 / 300
        // truncates to 1 and the counter moves from 0 to 1. A step happens only if a frame lands
        // inside that window.
        if (Time.timeSinceLevelLoad > 1.0f && Time.timeSinceLevelLoad % 300.0f <= 0.1 && _hungerCounter < (int)(Time.timeSinceLevelLoad / 300.0f))
        {
            _hungerCounter++;
            _hungerSpeed += 2.0f;
        }

        _scoreCount.text = StaticVariables._levelScore.ToString();
        
        // Shows the cash the current score would pay; the brackets match those paid in
        // GameFailUnderWater, so a score of 1200 shows 500.
        if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000) {
            _inCashDisplay.text = "250";
        }
        else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500) {
            _inCashDisplay.text = "500";
        }
        else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000) {
            _inCashDisplay.text = "750";
        }
        else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000) {
            _inCashDisplay.text = "1000";
        }
        else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000) {
            _inCashDisplay.text = "2000";
        }
        else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 5000) {
            _inCashDisplay.text = "2500";
        }
        else if (StaticVariables._levelScore >= 5000 && StaticVariables._levelScore < 8000) {
            _inCashDisplay.text = "3000";
        }
        else if (StaticVariables._levelScore >= 8000) {
            _inCashDisplay.text = "4000";
        }
        else if (StaticVariables._levelScore < 500) {
            _inCashDisplay.text = "0";
        }

        // The bar loses 0.25 × _hungerSpeed pixels per second; a 200-pixel bar at speed 20 loses 5
        // per second and empties in 40 s without food.
        if (_healthBar.pixelInset.height > 0.0f)
        {
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, (_healthBar.pixelInset.height - 0.25f * Time.deltaTime * _hungerSpeed));
            
        }
        else
        {  
            // _sharkDead is set on every frame at zero or below, but calledDead makes sure the
            // fail sequence is scheduled only once.
            StaticVariables._sharkDead = true;
            if (!calledDead)
            {
                calledDead = true;
                Invoke("GameFailUnderWater", 2.0f);
            }

        }
    }

    /// <summary>
    /// Plays the eating sound unless it is already playing, then adds health only while the bar is
    /// below its maximum and clamps the result, so 190 of 200 plus 30 becomes 200.
    /// </summary>
    public void FishEaten(float _gainHealth)
    {
        if (!_eatingSound.isPlaying) {
            _eatingSound.Play();
        }

        if (_healthBar.pixelInset.height < _healthBarValue)
        {
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, (_healthBar.pixelInset.height + _gainHealth));
            if (_healthBar.pixelInset.height > _healthBarValue) {
                _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, (_healthBarValue));
            }
        }
    }
    
    /// <summary>
    /// Shakes the camera, pushes the shark back and subtracts health with no lower clamp; a height
    /// at or below zero takes Update's death branch on the next frame.
    /// </summary>
    public void WaterMineDamage(float _minusHealth) {
        
        _BombSound.Play();
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("x", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));
        iTween.ShakeRotation(Camera.main.gameObject, iTween.Hash("z", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));
        _sharkPlayer.GetComponent<SharkController>().PushEffect();
        _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, (_healthBar.pixelInset.height - _minusHealth));
        
    }

    /// <summary>
    /// Scores a fish only while its renderer is on and then hides it, so each fish scores once
    /// until it is shown again.
    /// </summary>
    public void ScoreCount(int _score, GameObject fishAte)
    {
        if (fishAte.GetComponent<SkinnedMeshRenderer>().enabled) {
            fishAte.GetComponent<SkinnedMeshRenderer>().enabled = false;
            StaticVariables._levelScore += _score;
        }
        print("score: " +  StaticVariables._levelScore);
    }

    public void GameFailUnderWater()
    {
        _adFREE.SetActive(true);
        
        if (!_winMusic.isPlaying) {
            _winMusic.Play();
        }

        // Adds the bracket cash to the saved total in PlayerPrefs. A score of 3500 falls in
        // 3000–3999 and adds 2000; below 500 nothing is saved.
        if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000) {
            _cashDisplay.text = "250";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250);
        }
        else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500) {
            _cashDisplay.text = "500";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
        }
        else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000) {
            _cashDisplay.text = "750";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
        }
        else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000) {
            _cashDisplay.text = "1000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
        }
        else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000) {
            _cashDisplay.text = "2000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2000);
        }
        else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 5000) {
            _cashDisplay.text = "2500";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2500);
        }
        else if (StaticVariables._levelScore >= 5000 && StaticVariables._levelScore < 8000) {
            _cashDisplay.text = "3000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 3000);
        }
        else if (StaticVariables._levelScore >= 8000) {
            _cashDisplay.text = "4000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 4000);
        }
        else if (StaticVariables._levelScore < 500) {
            _cashDisplay.text = "0";
        }
        
        _playArea.SetActive(false);
        _levelEndUI.MoveInGUI();
        _sharkStarved = true;

        // The bubble menu grows to 0.8 after 0.2 s and the ray to full size after 0.8 s, so the
        // end screen appears in stages.
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(_ray.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeInOutSine));

        // Both texts show this level's score; no stored best score is read here.
        _HighestScore.text = StaticVariables._levelScore.ToString();
        _presentScore.text = StaticVariables._levelScore.ToString();
        print("Level Failed");
        Invoke("LevelFailed", 0.02f);
        
    }

    void LevelFailed() {
        print("calling add in LEVEL FAIL");
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
    }

    /// <summary>
    /// ignoretimescale lets these menu tweens animate even when Time.timeScale is 0; BackToGame
    /// shrinks the menu to zero in one step.
    /// </summary>
    public void PausePage()
    {
        _playArea.SetActive(false);
        _pausePage.SetActive(true);
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));
    }

    public void BackToGame()
    {
        _playArea.SetActive(true);
        _pausePage.SetActive(false);
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "ignoretimescale", true));

    }

    void GuiTextureSizer(GUITexture GUITextureName)
    {
        // Width and height scale separately, so the texture stretches to the screen's aspect
        // ratio. A 128-pixel-wide texture on a 1920-pixel-wide screen becomes 1920 × 128 / 1280 =
        // 192 pixels.
        GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureName.texture.width / GUIPageWidth), Screen.height * (GUITextureName.texture.height / GUIPageHeight));
    }
}
