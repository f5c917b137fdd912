using UnityEngine;

//The player shark
public class SharkController : MonoBehaviour {

	public GameObject _bloodEffect;
	public int _fishScore = 100;
	public float _riseSpeed = 5f;
	public float _pushDistance = 5f;
	private bool _onGround;

	// Update is called once per frame
	void Update () {
		//rises while it touches the ground
		if(_onGround) {
			transform.position += Vector3.up * _riseSpeed * Time.deltaTime;
		}
	}

	//a fish in the mouth: blood at the fish, and score it
	public void KillFishEffect(GameObject _fish) {
		_bloodEffect.transform.position = _fish.transform.position;
		_bloodEffect.SetActive(true);
		GameManagerUW._gameMgrUW.ScoreCount(_fishScore, _fish);
	}

	public void StopKillFish() {
		_bloodEffect.SetActive(false);
	}

	public void GroundCollision() {
		_onGround = true;
	}

	public void GroundCollisonExit() {
		_onGround = false;
	}

	//the mine's blast knocks the shark back
	public void PushEffect() {
		Vector3 _push = transform.rotation * Vector3.back * _pushDistance;
		iTween.MoveAdd(gameObject, iTween.Hash("x", _push.x, "y", _push.y, "z", _push.z, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
	}
}
