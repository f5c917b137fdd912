// Stands in for the Unity engine: the GUI, rendering, sound, physics and Android pieces the scripts
// touch. Nothing is drawn or heard; their values are kept and computed as Unity computes them.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The place is the transform's, in parts of the screen, moved by the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 place = transform.position;
			return new Rect(place.x * Screen.width + pixelInset.x, place.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// A box of the given size about the object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		// fieldOfView is the vertical angle; the camera looks along its forward (z) axis.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			Vector3 direction = transform.rotation * local;
			return new Ray(transform.position, direction / direction.magnitude);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		// The nearest active collider whose box the ray crosses within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			bool hit = false;
			foreach (Collider collider in Host.Colliders())
			{
				float enter = Host.Crossing(ray, collider);
				if (enter >= 0 && enter <= hitInfo.distance)
				{
					hitInfo = new RaycastHit { transform = collider.transform, distance = enter };
					hit = true;
				}
			}
			return hit;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The Android side is a device that isn't here: a call is only logged.
	public class AndroidJavaClass
	{
		readonly string _className;

		public AndroidJavaClass(string className) { _className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + _className + "." + methodName);
		}
	}
}
