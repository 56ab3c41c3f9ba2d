// Stand-in for the Unity engine (UnityEngine.dll): only the members that the game's scripts, the example and the tests call.
// The engine, its renderer, audio and camera devices are not rebuilt: the example does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		
		/// <summary>
		/// Only a null reference gives false here; in Unity a destroyed object gives false too.
		/// </summary>
		public static implicit operator bool(Object o) {
			return (object)o != null;
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		
		public Transform transform { get { return gameObject.transform; } }
		
		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}
	
	public class MonoBehaviour : Component {
	}
	
	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		
		private List<Component> components = new List<Component>();
		private List<IEnumerator> routines = new List<IEnumerator>();
		
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		
		public void SetActive(bool value) {
			activeSelf = value;
		}
		
		/// <summary>
		/// No Awake runs here, unlike Unity, which calls it as the component is added; Scene sends
		/// it instead.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
		
		// Calls the method of that name, private ones too, on each component, as the engine calls Awake, Start and Update.
		// One that returns an IEnumerator goes on as a coroutine: a step now, then one after each Update.
		public void SendMessage(string methodName) {
			foreach(Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
				if(method != null && method.Invoke(component, null) is IEnumerator routine && routine.MoveNext()) {
					routines.Add(routine);
				}
			}
			if(methodName == "Update") {
				routines.RemoveAll(routine => !routine.MoveNext());
			}
		}
	}
	
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;
		public Transform parent;
	}
	
	public struct Vector2 {
		public static readonly Vector2 one = new Vector2(1f, 1f);
		public static readonly Vector2 right = new Vector2(1f, 0f);
		public static readonly Vector2 up = new Vector2(0f, 1f);
		
		public float x, y;
		
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		/// <summary>
		/// Exact comparison here; Unity's Vector2 equality allows a small tolerance.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}
	
	public struct Vector3 {
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);
		
		public float x, y, z;
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if(distance <= maxDistanceDelta) {
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
		}
	}
	
	public struct Quaternion {
	}
	
	public struct Color32 {
	}
	
	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}
	
	public static class Time {
		// One fixed frame step: the example runs its frames one at a time.
		public static float deltaTime = 0.02f;
		public static float timeScale = 1f;
	}
	
	public class AudioClip : Object {
	}
	
	// Records what plays; the audio device is not rebuilt.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		
		public void Play() {
			isPlaying = true;
		}
		
		public void Stop() {
			isPlaying = false;
		}
	}
	
	public enum UserAuthorization {
		WebCam
	}
	
	public class AsyncOperation {
	}
	
	public static class Application {
		// The user's answer to the camera prompt, which the example or a test gives after the prompt shows.
		public static bool answer;
		
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) {
			answer = false;
			return new AsyncOperation();
		}
		
		public static bool HasUserAuthorization(UserAuthorization mode) {
			return answer;
		}
	}
	
	public class Texture : Object {
	}
	
	public class Material : Object {
		public Texture mainTexture;
	}
	
	public struct WebCamDevice {
		public string name;
	}
	
	// The camera device is not rebuilt: one stand-in camera, which only records whether it plays.
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices = { new WebCamDevice { name = "Camera" } };
		
		public bool isPlaying { get; private set; }
		
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) {
		}
		
		public void Play() {
			isPlaying = true;
		}
		
		public void Stop() {
			isPlaying = false;
		}
	}
}
