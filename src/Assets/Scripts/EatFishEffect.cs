/*
 * Trigger handler for the shark's bite area. When a visible small fish enters, it adds 30 health
 * through GameManagerUW and starts the shark's kill effect. When any small fish leaves, it calls
 * StopKillFish two seconds later.
 */
using UnityEngine;

public class EatFishEffect : MonoBehaviour {

    public SharkController _sharkCall;
    private GameObject _fishEat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider _eatFish) {
        // Fish whose renderer is off are skipped, so a fish that has already been eaten gives no
        // health.
        if (_eatFish.gameObject.tag == "SmallFish" && _eatFish.gameObject.GetComponent<SkinnedMeshRenderer>().enabled) {
            GameManagerUW._gameMgrUW.FishEaten(30f);
            _sharkCall.KillFishEffect(_eatFish.gameObject);
        }        
    }

    void OnTriggerExit(Collider _eatFish) {
        if (_eatFish.gameObject.tag == "SmallFish") {
            _fishEat = _eatFish.gameObject;
            Invoke("Bleeding", 2.0f);
        }
    }

    void Bleeding() {
        _sharkCall.StopKillFish();
    }

    void EatingFish() { 
        
    }
}
