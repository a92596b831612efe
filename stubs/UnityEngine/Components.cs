// Stand-in for Unity's engine: renderers, text meshes, audio, Animator, Camera and 2D colliders / physics queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public enum TextureFormat { RGB24 }
	public class Texture2D : Object
	{
		internal int width, height;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		// a blank picture: there is no renderer to read from
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	// Plays nothing: records whether it is playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		[NonSerialized] public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
	}

	// One event of an Animator's clip, given by the prefab builder.
	[Serializable]
	public class AnimationClipEvent
	{
		public float time;        // seconds after the clip starts on enable, in scaled time
		public string method;     // SendMessage(method) to the animator's object, if set
		public Behaviour enable;  // set enabled = true, if set (e.g. a CircleCollider2D)
	}

	// Plays the clip a prefab gives it, no pictures: a builder writes
	//   Animator a = go.AddComponent<Animator>();
	//   a.events.Add(new AnimationClipEvent { time = 0.3f, method = "attackONEPLACEtype" });
	//   a.events.Add(new AnimationClipEvent { time = 0.5f, enable = go.GetComponent<CircleCollider2D>() });
	// On enable the clip restarts in state `defaultState` (null); Play(name) starts state `name` from 0.
	// The events belong to the state started on enable; each fires once per start of it, in scaled time.
	public class Animator : Behaviour
	{
		public List<AnimationClipEvent> events = new List<AnimationClipEvent>();
		public string defaultState;
		[NonSerialized] string state;
		[NonSerialized] float stateTime;
		[NonSerialized] List<AnimationClipEvent> fired = new List<AnimationClipEvent>();

		public void Play(string stateName) { state = stateName; stateTime = 0f; fired.Clear(); }
		internal void Restart() { Play(defaultState); }

		internal void Advance(float dt)
		{
			stateTime += dt;
			foreach (AnimationClipEvent e in events.ToArray())
			{
				if (state != defaultState || e.time > stateTime + 1e-5f || fired.Contains(e)) continue;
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
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal Vector2 offset;
		internal Vector2 Center
		{
			get { Vector3 s = transform.lossyScale; Vector3 p = transform.position; return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y); }
		}
		internal virtual float Radius { get { return 0f; } }
		internal bool Overlaps(Collider2D other) { return Distance(Center, other.Center) <= Radius + other.Radius; }
		internal bool OverlapPoint(Vector2 p) { return Distance(Center, p) <= Radius; }
		static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center { set { offset = value; } }
		internal override float Radius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// A point test at origin (the direction and distance are not followed) against colliders on the mask's layers.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Host.SceneObjects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>())
					if (c.enabled && c.OverlapPoint(origin)) { hit.collider = c; return hit; }
			}
			return hit;
		}
	}
}
