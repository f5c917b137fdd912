// Replaces iTween's iTweenPath: a named path of nodes set on a scene object, which iTween.MoveTo follows.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> _paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { _paths[pathName] = this; }

	void OnDisable() { _paths.Remove(pathName); }

	public static Vector3[] GetPath(string requestedName)
	{
		return _paths[requestedName].nodes.ToArray();
	}
}
