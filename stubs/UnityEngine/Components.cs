// Stand-in for Unity's engine: renderers, text meshes, audio, Animator, Camera and 2D colliders / physics queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }
	public class Font : Object { }
	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		// a blank picture: there is no renderer to read from
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return new byte[width * height * 3]; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	// Plays nothing: records what it was asked to play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute, loop, playOnAwake = true;
		[NonSerialized] public bool isPlaying;
		[NonSerialized] public List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { played.Add(c); }
	}

	// One event of an Animator's clip, given by the prefab builder.
	[Serializable]
	public class AnimationClipEvent
	{
		public string state;      // the state it belongs to (the name given to Animator.Play); null = the clip played on enable
		public float time;        // seconds after the state starts (times Animator.speed)
		public string method;     // SendMessage(method) to the animator's object, if set
		public Behaviour enable;  // set enabled = true, if set (e.g. a CircleCollider2D)
	}

	// Plays the clips a prefab gives it, no pictures: a builder writes
	//   Animator a = go.AddComponent<Animator>();
	//   a.events.Add(new AnimationClipEvent { time = 0.3f, method = "attackONEPLACEtype" });
	//   a.events.Add(new AnimationClipEvent { time = 0.5f, enable = go.GetComponent<CircleCollider2D>() });
	//   a.events.Add(new AnimationClipEvent { state = "attack", time = 0.2f, method = "SomeMethod" });
	// On enable the clip restarts in state `defaultState` (null); Play(name) starts state `name` from 0.
	// Each event fires once per start of its state, in scaled time.
	public class Animator : Behaviour
	{
		public List<AnimationClipEvent> events = new List<AnimationClipEvent>();
		public string defaultState;
		public float speed = 1f;
		[NonSerialized] public string state;
		[NonSerialized] public float stateTime;
		[NonSerialized] List<AnimationClipEvent> fired = new List<AnimationClipEvent>();
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) { state = stateName; stateTime = 0f; fired.Clear(); }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
		public void SetTrigger(string name) { Play(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		internal void Restart() { Play(defaultState); }

		internal void Advance(float dt)
		{
			stateTime += dt * speed;
			foreach (AnimationClipEvent e in events.ToArray())
			{
				if (e.state != state || e.time > stateTime + 1e-5f || fired.Contains(e)) continue;
				fired.Add(e);
				if (!string.IsNullOrEmpty(e.method)) gameObject.SendMessage(e.method);
				if (e.enable != null) e.enable.enabled = true;
				if (!enabled || !gameObject.activeInHierarchy || destroyed) return;
			}
		}
	}

	// Maps screen to world 1:1.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;
		static GameObject fallback;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.SceneObjects)
					if (go.activeInHierarchy && go.tag == "MainCamera") { Camera c = go.GetComponent<Camera>(); if (c != null) return c; }
				if (fallback == null) fallback = Host.MakePrefab("Main Camera", go => go.AddComponent<Camera>());
				return fallback.GetComponent<Camera>();
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 Center
		{
			get { Vector3 s = transform.lossyScale; Vector3 p = transform.position; return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y); }
		}
		internal virtual float Radius { get { return 0f; } }
		internal bool Overlaps(Collider2D other) { return Vector2.Distance(Center, other.Center) <= Radius + other.Radius; }
		public bool OverlapPoint(Vector2 p) { return Vector2.Distance(Center, p) <= Radius; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center { get { return offset; } set { offset = value; } }
		internal override float Radius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// A point test at origin (the direction and distance are not followed) against colliders on the mask's layers.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~4)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Host.SceneObjects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>())
					if (c.enabled && c.OverlapPoint(origin)) { hit.collider = c; hit.point = origin; return hit; }
			}
			return hit;
		}
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = ~4) { return Raycast(point, Vector2.zero, 0f, layerMask).collider; }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
	}
}
