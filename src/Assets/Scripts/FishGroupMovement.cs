/*
 * Moves a school of fish back and forth: the parent tweens endlessly between _iniPosi and
 * _endPosi, each leg's oncomplete starting the other, and every child fish turns to face its
 * heading. When the player's trigger touches the school, the parent's tween stops and each fish
 * darts off in a random direction; _sharkAttack blocks a second scatter. Each frame CheckFishes
 * counts hidden fish, and once all are hidden and the player is at least 15 units away, the fish
 * are shown again and the patrol restarts. _fishes, _iniPosiVector and _visibleFish share the
 * child order captured in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishGroupMovement : MonoBehaviour {

    public Transform _iniPosi;

    public Transform _endPosi;

    public Transform _presentPosi;

    Transform[] _children;


    List<GameObject> _fishes = new List<GameObject>();

    public float _speed;

    public bool _sharkAttack;
    public bool _zDepth;

    Vector2 _rdmPosi;

    public SkinnedMeshRenderer[] _visibleFish;

    public Vector3[] _iniPosiVector;
    public GameObject _playShark;

    void Awake() {
    }

    // Use this for initialization
    void Start() {
        _playShark = GameObject.FindGameObjectWithTag("PlayerBody");

        int _numberOfChildren = transform.childCount;

        // Sized to the child count before SmallFishCount fills it, and both walk the same children
        // in the same order, so its indices match _fishes.
        _visibleFish = new SkinnedMeshRenderer[_numberOfChildren];
        this.SmallFishCount();
        this.IniPosi();
    }

    // Update is called once per frame
    void Update() {
        this.CheckFishes();      
    }

    void IniPosi() {
        foreach (Transform child in transform) {
            iTween.LookTo(child.gameObject, iTween.Hash("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
        }    
        // Without _zDepth only x and y are tweened, so the school keeps its depth.
        if (!_zDepth) {
            // On arrival EndPosi runs and sends the school back, so the two methods loop until
            // something stops the tween.
            iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
        }
        else {
            iTween.MoveTo(gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "z", _endPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", gameObject));
        }
    }

    void EndPosi() {
        foreach (Transform child in transform) {
            iTween.LookTo(child.gameObject, iTween.Hash("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
        }
        if (!_zDepth) {
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));
        }
        else {
            iTween.MoveTo(gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z", _iniPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", gameObject));   
        }
    }

    void RandomDirection() {
        _sharkAttack = true;
        
        foreach (Transform child in transform) {
            // Each fish gets its own offset of up to 5 on two axes. For example, (3, -2) turns the
            // fish toward a world point 3 along x and 2 down, and moves it 3 along its local z and
            // -2 along its local y.
            _rdmPosi = new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f));

            print("Random: " + _rdmPosi);
            Vector3 _lookDirection = new Vector3(child.gameObject.transform.position.x + _rdmPosi.x, child.gameObject.transform.position.y + _rdmPosi.y, child.gameObject.transform.position.z);
            iTween.LookTo(child.gameObject, iTween.Hash("looktarget", _lookDirection, "time", .5, "easetype", iTween.EaseType.easeInOutSine));
            iTween.MoveAdd(child.gameObject, iTween.Hash("z", _rdmPosi.x, "y", _rdmPosi.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
        }
        // The scatter tweens above still use the old speed. From here on _speed stays 4, so every
        // later patrol started by BackInGame runs at 4, not the inspector value.
        _speed = 4.0f;
    }
    
    //Small Fish eaten - Check
    void SmallFishCount() {
        foreach (Transform child in transform) {
            // Children are captured once at Start; fish added later are not tracked.
            _fishes.Add(child.gameObject);
        }
        _iniPosiVector = new Vector3[_fishes.Count];
        for (int i = 0; i < _fishes.Count; i++) {
            _iniPosiVector[i] = _fishes[i].transform.localPosition;
            // GetComponentInChildren also checks the fish object itself, so the renderer may sit
            // on the fish or on any child of it.
            _visibleFish[i] = _fishes[i].gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        }
    }

    void CheckFishes() {
        int _count = 0;
        for (int i = 0; i < _fishes.Count; i++) {
            if (!_visibleFish[i].enabled) {
                _count +=1;
            }
        }
        // An empty school counts 0 of 0 and is treated as fully eaten on every frame.
        if (_count == _fishes.Count) {
            this.BackInGame();        
        }
    }

    void GatherBack() { 
        int _iniPosiVectorIndex = 0;
        foreach (Transform child in transform) {
            child.transform.localPosition = Vector3.Lerp(child.transform.localPosition, _iniPosiVector[_iniPosiVectorIndex], Time.deltaTime * 2);
            _iniPosiVectorIndex++;
        }
        Invoke("IniPosi", 2.0f);
    }

    void BackInGame() { 
        // While the player is closer than 15 units nothing happens, and CheckFishes retries on the
        // next frame.
        float _dist = (_playShark.transform.position - this.gameObject.transform.position).magnitude;
        if (_dist >= 15) {
            for (int fishcount = 0; fishcount < _fishes.Count; fishcount++) {
                _visibleFish[fishcount].enabled = true;
            }   
            _sharkAttack = false;
            this.IniPosi();
        }
    }
    void OnTriggerEnter(Collider sharkAttack) {
        // _sharkAttack stays true until BackInGame clears it, so repeated touches do not
        // re-scatter the school. iTween.Stop halts the tweens on the parent object.
        if (sharkAttack.gameObject.tag == "Player" && !_sharkAttack) {
            iTween.Stop(this.gameObject);
            this.RandomDirection();
        }
    }

}
