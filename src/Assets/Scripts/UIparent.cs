using UnityEngine;

//A GUI panel: the GUITextures under it follow its transform
public class UIparent : MonoBehaviour {

	public Vector3 _inPosition;
	public Vector3 _outPosition;

	//slides the panel onto the screen
	public void MoveInGUI() {
		MoveGUI(_inPosition);
	}

	//slides the panel off the screen
	public void MoveOutGUI() {
		MoveGUI(_outPosition);
	}

	void MoveGUI(Vector3 _position) {
		iTween.MoveTo(gameObject, iTween.Hash("x", _position.x, "y", _position.y, "z", _position.z, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
}
