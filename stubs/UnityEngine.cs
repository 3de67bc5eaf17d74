// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	public static implicit operator bool (Object o) => o is GameObject g ? GameObject.live.Contains (g) : o != null;
	/// <summary>
	/// Unity destroys any Object, but this stub casts to GameObject, so a component or asset
	/// throws.
	/// </summary>
	public static void Destroy (Object obj, float t = 0) => ((GameObject) obj).destroyAt = Time.time + t;
}

public class GameObject : Object {
	public static List<GameObject> live = new ();
	internal List<Component> components = new ();
	internal float? destroyAt;
	public string tag;
	public int layer;
	public bool activeSelf = true;
	public Transform transform = new ();
	public GameObject () => live.Add (this);
	/// <summary>
	/// Unity's Find skips inactive objects, but this stub returns them too.
	/// </summary>
	public static GameObject Find (string name) => live.Find (g => g.name == name);
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
	public AudioSource audio => GetComponent<AudioSource> ();
	public void SetActive (bool value) => activeSelf = value;
	public bool CompareTag (string tag) => this.tag == tag;
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public T AddComponent<T> () where T : Component, new () {
		var component = new T { gameObject = this };
		components.Add (component);
		(component as MonoBehaviour)?.Invoke ("Start", 0);
		return component;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	/// <summary>
	/// Unity's SendMessage calls the method on every MonoBehaviour of the object, but this stub
	/// looks only on this component's own type and only at non-public methods.
	/// </summary>
	public void SendMessage (string methodName, params object[] value) =>
		GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, value);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour {
	internal List<(float at, string name)> invokes = new ();
	public void Invoke (string methodName, float time) => invokes.Add ((Time.time + time, methodName));
}

public static class Time {
	public static float timeScale = 1, fixedDeltaTime = 0.02f, time;
	public static void Step () {
		if (timeScale <= 0)
			return;
		time += fixedDeltaTime;
		GameObject.live.RemoveAll (g => g.destroyAt <= time);
		// Unity skips FixedUpdate on a disabled behaviour, but this stub ignores enabled.
		foreach (var script in GameObject.live.SelectMany (g => g.components.OfType<MonoBehaviour> ())) {
			foreach (var call in script.invokes.FindAll (call => call.at <= time)) {
				script.invokes.Remove (call);
				script.SendMessage (call.name);
			}
			script.SendMessage ("FixedUpdate");
		}
	}
}

public static class Input {
	public static HashSet<string> held = new ();
	public static bool GetButton (string buttonName) => held.Contains (buttonName);
}

public record struct Vector2 (float x, float y);

public record struct Vector3 (float x, float y, float z = 0) {
	public static Vector3 forward = new (0, 0, 1);
	public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
}

public struct Quaternion {
	public static Quaternion identity;
	public Vector3 eulerAngles;
}

public class Transform {
	public Vector3 position;
	public Quaternion rotation;
	/// <summary>
	/// Unity also moves the position around point and uses axis, but this stub ignores both and
	/// only adds to z.
	/// </summary>
	public void RotateAround (Vector3 point, Vector3 axis, float angle) => rotation.eulerAngles.z += angle;
}

public record struct LayerMask (int value) {
	public static implicit operator int (LayerMask mask) => mask.value;
}

public record struct Rect (float x, float y, float width, float height) { public float xMax => x + width; }

public enum Color { blue }

public enum FontStyle { Bold }

public class GUIStyleState { public Color textColor; }

public class GUIStyle {
	public int fontSize;
	public FontStyle fontStyle;
	public GUIStyleState normal = new ();
}

public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float angularVelocity;
	public bool fixedAngle;
	public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
		float scale = mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1;
		// Unity divides by mass, but this stub treats mass as 1.
		velocity = new (velocity.x + force.x * scale, velocity.y + force.y * scale);
	}
	public void AddTorque (float torque) => angularVelocity += torque * Time.fixedDeltaTime;
}

public class Collider2D : Behaviour { }

public static class Physics2D {
	public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) => GameObject.live.Select (g => g.GetComponent<Collider2D> ()).FirstOrDefault (c =>
		c?.enabled == true && (layerMask & 1 << c.gameObject.layer) != 0 && float.Hypot (c.transform.position.x - point.x, c.transform.position.y - point.y) <= radius);
}

public class Animator : Behaviour {
	Dictionary<string, bool> bools = new ();
	public void SetBool (string name, bool value) => bools[name] = value;
	public bool GetBool (string name) => bools.GetValueOrDefault (name);
}

public class AudioClip : Object { }

public class Texture2D : Object { }

public class AudioSource : Behaviour {
	public bool mute;
	public float volume = 1;
	public void Play () => Debug.Log (gameObject.name + " sound");
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Debug.Log (clip.name + " sound");
}

public static class GUI {
	public static void DrawTexture (Rect position, Texture2D image) { }
	public static void Label (Rect position, string text, GUIStyle style) => Debug.Log (text);
	public static bool Button (Rect position, string text) {
		Debug.Log (text);
		// Unity returns true on a click, but this stub returns whether Fire1 is held.
		return Input.GetButton ("Fire1");
	}
}

public static class Random {
	public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
}

public static class Debug { public static void Log (object message) => System.Console.WriteLine (message); }

public static class Screen { public static int width, height; }

public static class Application {
	public static string loadedLevelName = "Level";
	public static void LoadLevel (string name) => Debug.Log ("loading " + name);
}
