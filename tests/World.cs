// The host's part for the tests: each test starts from a fresh world (no objects, no saved prefs)
// with the console caught, makes the few objects its scene holds and drives frames and clicks.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, as the assembly attribute says, because Host, PlayerPrefs, statics and
/// Console.Out are shared.
/// </summary>
public abstract class World : IDisposable
{
	readonly StringWriter _console = new StringWriter();
	readonly TextWriter _screen = Console.Out;

	protected World(string level = "")
	{
		Host.NewWorld(level);
		// Log only holds output from this point on.
		Console.SetOut(_console);
	}

	/// <summary>
	/// Puts the console back so the next test catches its own output.
	/// </summary>
	public void Dispose() { Console.SetOut(_screen); }

	protected string Log { get { return _console.ToString(); } }

	// A script on its own object, its unset references given new objects as a scene file would.
	protected static T Make<T>(string name = null) where T : MonoBehaviour
	{
		T script = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		Host.Fill(script);
		return script;
	}

	protected static T With<T>(string name, string tag = "Untagged") where T : Component
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	protected static Texture[] Textures(int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) textures[i] = new Texture2D(10, 10);
		return textures;
	}

	protected static void Place(Component thing, float x, float y, float z = 0)
	{
		thing.transform.position = new Vector3(x, y, z);
	}

	protected static void Click(GUITexture button)
	{
		// Clicks the centre of the button's screen rect.
		Rect rect = button.GetScreenRect();
		Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}
}
