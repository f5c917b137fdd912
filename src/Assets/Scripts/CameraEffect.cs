/*
 * Eases the menu camera toward whichever transform the public GoTo methods last chose, and
 * publishes itself through _camPathControl for other scripts. Each frame Update lerps by
 * deltaTime, covering a fraction of the remaining distance, so the camera slows as it nears the
 * target.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {
	
    public static CameraEffect _camPathControl;
    public Transform _initialPosi;
    public Transform _storePosi;
    public Transform _themePosi;
    public Transform _targetPosi;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1.0f;
        _targetPosi = _initialPosi;
        _camPathControl = this;
	}
	
	// Update is called once per frame
	void Update () {
       transform.position = Vector3.Lerp(transform.position, _targetPosi.position, Time.deltaTime * 1f);
	}

    // Camera Motion Control
    public void GoToStore() {
        _targetPosi = _storePosi;
    }

    public void GoToTheme() {
        _targetPosi = _themePosi;
    }

    public void GoToMenuFromTheme() {
        _targetPosi = _initialPosi;
    }
    public void GoToMenuFromStore() {
        _targetPosi = _initialPosi;
    }

}
