/*
 * Steps the target renderer's main texture through the array, holding each frame for _delay
 * seconds. When loopAnim is set, it starts the cycle again.
 */
using UnityEngine;
using System.Collections;

public class ParticleTexture : MonoBehaviour {

	public Texture[] _texture;
	public GameObject _target;
	private Renderer _rend;
	public float _delay;
	public bool loopAnim;
	// Use this for initialization
	void Start () {
		_rend = _target.GetComponent<Renderer>();
		StartCoroutine(ChangeTexture());
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	IEnumerator ChangeTexture () {
		for(int i=0; i<_texture.Length; i++)
		{
			_rend.material.mainTexture = _texture[i];
			yield return new WaitForSeconds(_delay);	
		}
		
		if(loopAnim)
		{
			// A fresh coroutine is started after the last frame.
			StartCoroutine("ChangeTexture");	
		}
	}
}
