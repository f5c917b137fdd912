// Replaces iTween, the tweening library the scripts call, with a small working copy written from its
// callers: each call puts a tween component on its object that, frame by frame, waits its delay, then
// carries a position, rotation, scale or alpha to the asked value along its easing curve, loops or turns
// back if asked, and at its end sends oncomplete and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutSine, easeInOutElastic, spring }
	public enum LoopType { none, loop, pingPong }

	string _method;
	Hashtable _args;
	float _clock, _time;
	bool _started, _backward;
	EaseType _ease;
	Vector3 _from, _to;
	Vector3[] _path;

	// Keys match whatever their case.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "MoveAdd", args); }
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, "LookTo", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "RotateAdd", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "FadeTo", args); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "FadeFrom", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "ShakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "ShakeRotation", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	// A new tween of a method replaces the one of that method still running on the object.
	static void Launch(GameObject target, string method, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running._method == method) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween._method = method;
		tween._args = args;
	}

	float Number(string key, float otherwise) { return _args[key] == null ? otherwise : Convert.ToSingle(_args[key]); }

	bool Local { get { return _args["islocal"] is bool && (bool)_args["islocal"]; } }

	// The value carried: x of it for an alpha.
	Vector3 Value
	{
		get
		{
			if (_method.Contains("Move") || _method == "ShakePosition") return Local ? transform.localPosition : transform.position;
			if (_method == "ScaleTo") return transform.localScale;
			if (_method.Contains("Fade")) return new Vector3(Alpha, 0, 0);
			return Local ? transform.localEulerAngles : transform.eulerAngles;
		}
		set
		{
			if (_method.Contains("Move") || _method == "ShakePosition") { if (Local) transform.localPosition = value; else transform.position = value; }
			else if (_method == "ScaleTo") transform.localScale = value;
			else if (_method.Contains("Fade")) Alpha = value.x;
			else if (Local) transform.localEulerAngles = value;
			else transform.eulerAngles = value;
		}
	}

	// Of the object's GUITexture, GUIText or renderer material colour.
	float Alpha
	{
		get
		{
			if (guiTexture != null) return guiTexture.color.a;
			if (guiText != null) return guiText.color.a;
			return renderer != null ? renderer.material.color.a : 1;
		}
		set
		{
			if (guiTexture != null) guiTexture.color = WithAlpha(guiTexture.color, value);
			else if (guiText != null) guiText.color = WithAlpha(guiText.color, value);
			else if (renderer != null) renderer.material.color = WithAlpha(renderer.material.color, value);
		}
	}

	static Color WithAlpha(Color color, float alpha)
	{
		color.a = alpha;
		return color;
	}

	// The asked axes over the current ones.
	Vector3 Axes(Vector3 current)
	{
		return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
	}

	// The way round each axis that turns least.
	static Vector3 Nearest(Vector3 from, Vector3 to)
	{
		return from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
	}

	static float Turn(float degrees)
	{
		degrees %= 360;
		return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
	}

	void Begin()
	{
		_from = Value;
		Vector3 add = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		switch (_method)
		{
			case "MoveTo":
				_to = Axes(_from);
				if (_args["path"] != null)
				{
					Vector3[] nodes = (Vector3[])_args["path"];
					_path = new Vector3[nodes.Length + 1];
					_path[0] = _from;
					nodes.CopyTo(_path, 1);
					_to = nodes[nodes.Length - 1];
				}
				break;
			case "RotateTo": _to = Nearest(_from, Axes(_from)); break;
			case "LookTo":
				Vector3 look = (Vector3)_args["looktarget"] - transform.position;
				double pitch = -Math.Atan2(look.y, Math.Sqrt(look.x * look.x + look.z * look.z)) * 180 / Math.PI;
				double yaw = Math.Atan2(look.x, look.z) * 180 / Math.PI;
				_to = Nearest(_from, new Vector3((float)pitch, (float)yaw, 0));
				break;
			case "ScaleTo": _to = Axes(_from); break;
			case "FadeTo": _to = new Vector3(Number("alpha", Number("a", 0)), 0, 0); break;
			case "FadeFrom":
				_to = _from;
				_from = new Vector3(Number("alpha", Number("a", 0)), 0, 0);
				break;
			default:
				_to = add;
				// An Add tween's _from is the amount it has added so far.
				if (_method.Contains("Add")) _from = Vector3.zero;
				break;
		}
		object ease = _args["easetype"];
		_ease = ease is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)ease) : ease is EaseType ? (EaseType)ease : EaseType.linear;
		float speed = Number("speed", 0);
		_time = speed > 0 ? Length() / speed : Number("time", 1);
	}

	float Length()
	{
		if (_path == null) return (_to - _from).magnitude;
		float length = 0;
		for (int i = 1; i < _path.Length; i++) length += (_path[i] - _path[i - 1]).magnitude;
		return length;
	}

	void Update()
	{
		_clock += _args["ignoretimescale"] is bool && (bool)_args["ignoretimescale"] ? Time.unscaledDeltaTime : Time.deltaTime;
		float delay = Number("delay", 0);
		if (_clock < delay) return;
		if (!_started)
		{
			Begin();
			_started = true;
		}
		float done = _time <= 0 ? 1 : Math.Min(1, (_clock - delay) / _time);
		Show(_backward ? 1 - done : done, done);
		if (done < 1) return;
		object loop = _args["looptype"];
		if (loop is LoopType && (LoopType)loop != LoopType.none)
		{
			_clock -= _time;
			if ((LoopType)loop == LoopType.pingPong) _backward = !_backward;
			return;
		}
		Destroy(this);
		string oncomplete = _args["oncomplete"] as string;
		GameObject target = _args["oncompletetarget"] as GameObject;
		if (oncomplete != null) (target ?? gameObject).SendMessage(oncomplete);
	}

	void Show(float along, float done)
	{
		if (_method.Contains("Shake"))
		{
			Vector3 shake = new Vector3(UnityEngine.Random.Range(-1f, 1f) * _to.x, UnityEngine.Random.Range(-1f, 1f) * _to.y, UnityEngine.Random.Range(-1f, 1f) * _to.z);
			Value = _from + shake * (1 - done);
			return;
		}
		float eased = Ease(along);
		if (_method.Contains("Add"))
		{
			// Only the change since the last frame, so that other moves of the object keep their part.
			Vector3 added = _to * eased;
			Value = Value + added - _from;
			_from = added;
			return;
		}
		if (_path == null)
		{
			Value = _from + (_to - _from) * eased;
			return;
		}
		float left = eased * Length();
		for (int i = 1; i < _path.Length; i++)
		{
			float piece = (_path[i] - _path[i - 1]).magnitude;
			if (left <= piece || i == _path.Length - 1)
			{
				Value = _path[i - 1] + (_path[i] - _path[i - 1]) * (piece > 0 ? left / piece : 1);
				return;
			}
			left -= piece;
		}
	}

	float Ease(float t)
	{
		switch (_ease)
		{
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			case EaseType.easeOutSine: return (float)Math.Sin(Math.PI * t / 2);
			case EaseType.easeInOutElastic: return t < 0.5f ? Elastic(2 * t) / 2 : 1 - Elastic(2 - 2 * t) / 2;
			case EaseType.spring: return (float)(1 - (1 - t) * (1 - t) * Math.Cos(2.5 * Math.PI * t));
			default: return t;
		}
	}

	// Rises from 0 to 1, swinging ever wider about its way.
	static float Elastic(float t)
	{
		return (float)(t * Math.Pow(2, 10 * (t - 1)) * Math.Cos(3 * Math.PI * (1 - t)));
	}
}
