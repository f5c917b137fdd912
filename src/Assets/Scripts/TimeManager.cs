using UnityEngine;

//The surface level's clock
public class TimeManager : MonoBehaviour {

	public float _levelTime = 60f;
	public static bool LevelFailed;

	// Use this for initialization
	void Start () {
		LevelFailed = false;
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.LevelCompleted || LevelFailed) { return; }

		_levelTime -= Time.deltaTime;
		if(_levelTime <= 0) {
			_levelTime = 0;
			LevelFailed = true;
			GameManager._gameManagerScript.LevelHasFailed();
		}
	}
}
