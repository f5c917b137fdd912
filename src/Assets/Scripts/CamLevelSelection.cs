/*
 * Drives the level-select screen. A click raycast picks an island by object name and, if
 * PlayerPrefs records it as unlocked, stores the level number and scene name in StaticVariables
 * and loads LoadingScene. ChangeLevelView is called with _cameraNumber already set, rotates this
 * camera to face island 1–5 and, once the one-second turn ends, LockCheck shows the lock texture
 * if that island is still locked. Start also publishes the instance through _camLSscript.
 */
using UnityEngine;

public class CamLevelSelection : MonoBehaviour {

    public static CamLevelSelection _camLSscript;

    public Transform _camLvl1;
    public Transform _camLvl2;
    public Transform _camLvl3;
    public Transform _camLvl4;
    public Transform _camLvl5;

    public int _cameraNumber;

    public UIparent _levelSelectUI;
    public GUITexture _lock;

	// Use this for initialization
	void Start () {
        // Restores normal time scale so the iTween rotations and Invoke delays here run at full
        // speed even if a previous scene changed it.
        Time.timeScale = 1.0f;
        _cameraNumber = 1;
        _camLSscript = this;
        _levelSelectUI.MoveInGUI();
        _lock.guiTexture.enabled = false;
        _cameraNumber = 1;
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit _hit;
        Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Acts only on release of the left button and only on hits within 500 units; the first
        // matching name wins.
        if (Input.GetMouseButtonUp(0) && Physics.Raycast(_ray, out _hit,500)) {
            if (_hit.transform.name == "Level_1") {
                StaticVariables._levelSelected = 1;
                StaticVariables._loadScene = "Level1";
                // Static fields survive the scene change, which is how the chosen level and scene
                // name reach LoadingScene.
                Application.LoadLevel("LoadingScene");
                print("Level" + StaticVariables._levelSelected);
            }
            else if (_hit.transform.name == "Level_2" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2) {
                StaticVariables._levelSelected = 2;
                StaticVariables._loadScene = "Level2";
                Application.LoadLevel("LoadingScene");
                print("Level" + StaticVariables._levelSelected);
            }
            else if (_hit.transform.name == "Level_3" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3) {
                StaticVariables._levelSelected = 3;
                StaticVariables._loadScene = "Level3";
                Application.LoadLevel("LoadingScene");
                print("Level" + StaticVariables._levelSelected);
            }
            else if (_hit.transform.name == "Level_4" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4) {
                StaticVariables._levelSelected = 4;
                StaticVariables._loadScene = "Level4";
                Application.LoadLevel("LoadingScene");
                print("Level" + StaticVariables._levelSelected);
            }
            else if (_hit.transform.name == "Level_5" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5) {
                StaticVariables._levelSelected = 5;
                StaticVariables._loadScene = "Level5";
                Application.LoadLevel("LoadingScene");
                print("Level" + StaticVariables._levelSelected);
            }            
        }
	}

    /// <summary>
    /// Each view is a fixed absolute yaw, roughly 72 degrees apart (0, 73, 145, 217.5, 289.5); any
    /// other _cameraNumber does nothing.
    /// </summary>
    public void ChangeLevelView() {
        if (_cameraNumber == 1) {
            iTween.RotateTo(gameObject, iTween.Hash("y", 0, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            _lock.guiTexture.enabled = false;
        }
        else if (_cameraNumber == 2) {
            iTween.RotateTo(gameObject, iTween.Hash("y", 73, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            // The lock check waits the same 1 second as the rotation, so the lock changes only
            // once the camera faces the island; view 1 hides it at once instead.
            Invoke("LockCheck", 1.0f);
        }
        else if (_cameraNumber == 3) {
            iTween.RotateTo(gameObject, iTween.Hash("y", 145, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            Invoke("LockCheck", 1.0f);
        }
        else if (_cameraNumber == 4) {
            iTween.RotateTo(gameObject, iTween.Hash("y", 217.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            Invoke("LockCheck", 1.0f);
        }
        else if (_cameraNumber == 5) {
            iTween.RotateTo(gameObject, iTween.Hash("y", 289.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
            Invoke("LockCheck", 1.0f);
        }
    }
    /// <summary>
    /// Shows the lock when the saved unlock count is below _cameraNumber. For example, with 3
    /// unlocked, view 4 shows the lock and view 3 hides it; view 1 is not handled here.
    /// </summary>
    private void LockCheck() {
        if (_cameraNumber == 2) {
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2) {
                _lock.guiTexture.enabled = false;
            }
            else {
                _lock.guiTexture.enabled = true;
            }
        }
        if (_cameraNumber == 3) {
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3) {
                _lock.guiTexture.enabled = false;
            }
            else {
                _lock.guiTexture.enabled = true;
            }
        }
        if (_cameraNumber == 4) {
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4) {
                _lock.guiTexture.enabled = false;
            }
            else {
                _lock.guiTexture.enabled = true;
            }
        }
        if (_cameraNumber == 5) {
            if (PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5) {
                _lock.guiTexture.enabled = false;
            }
            else {
                _lock.guiTexture.enabled = true;
            }
        }
    }
}
