// Stand-in for the Unity engine's built-in components and assets: sprites, renderers, animator, audio,
// 2D box collider, line renderer, canvas group and the orthographic camera. Art and sound are placeholders;
// what a person would hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector3 size { get { return new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0); } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture.name };
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				// Centred on the transform whatever the sprite's pivot, and never rotated; Unity's
				// bounds follow the pivot and the rotation.
				Vector3 s = sprite.size, l = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x * l.x), Math.Abs(s.y * l.y), 0));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[2];
		float startWidth, endWidth;
		/// <summary>
		/// Only two points exist, and points and widths are only stored; nothing is drawn.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return state == name; }
	}

	// Play records the state; its normalized time grows with time and speed (each state lasts one second).
	public class Animator : Behaviour
	{
		public float speed = 1f;
		string state;
		float normalized;

		public void Play(string stateName) { if (stateName != state) Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			normalized = normalizedTime;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state, normalizedTime = normalized }; }
		internal override void Tick(float dt) { if (enabled) normalized += dt * speed; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float remaining;

		public bool isPlaying { get { return remaining > 0; } }
		public void Play()
		{
			if (clip == null) return;
			remaining = loop ? float.PositiveInfinity : clip.length;
			Heard(clip, volume, loop);
		}
		public void PlayOneShot(AudioClip one, float volumeScale = 1f)
		{
			if (one == null) return;
			remaining = Math.Max(remaining, one.length);
			Heard(one, volume * volumeScale, false);
		}
		public void Stop() { remaining = 0; }
		// a one-shot plays once, even on a looping source
		void Heard(AudioClip c, float v, bool looped)
		{
			bool silent = v <= 0 || AudioListener.volume <= 0;
			Engine.Print("[sound] " + c.name + (looped ? " (loop)" : "") + (silent ? " (silent)" : "") + " on " + gameObject.name);
		}
		internal override void Tick(float dt) { if (!float.IsInfinity(remaining)) remaining = Math.Max(0, remaining - Time.step); }
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		internal override void OnAdded()
		{
			SpriteRenderer r = gameObject.GetComponent<SpriteRenderer>();
			if (r != null && r.sprite != null) size = r.sprite.size;
		}
		internal bool Contains(Vector3 world)
		{
			Vector3 l = transform.InverseTransformPoint(world);
			return Math.Abs(l.x - offset.x) <= size.x / 2 && Math.Abs(l.y - offset.y) <= size.y / 2;
		}
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
	}

	// An orthographic camera; Camera.main is the first enabled camera on an active object.
	public class Camera : Behaviour
	{
		internal static Camera mainCamera;
		public bool orthographic = true;
		public float orthographicSize = 5f;

		/// <summary>
		/// This stub finds the camera by the object name "Main Camera", where Unity takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				if (mainCamera != null && mainCamera.enabled && mainCamera.gameObject.activeInHierarchy) return mainCamera;
				GameObject go = GameObject.Find("Main Camera");
				mainCamera = go == null ? null : go.GetComponent<Camera>();
				return mainCamera;
			}
		}
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
		/// <summary>
		/// Always maps as an unrotated orthographic camera, even when orthographic is false. For
		/// example, size 5 on 1920 by 1080 gives a half width near 8.89, so the camera's own point
		/// maps to (960, 540).
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x + halfWidth) / (2 * halfWidth) * Screen.width, (p.y - c.y + orthographicSize) / (2 * orthographicSize) * Screen.height, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x - halfWidth + s.x / Screen.width * 2 * halfWidth, c.y - orthographicSize + s.y / Screen.height * 2 * orthographicSize, c.z + s.z);
		}
	}
}
