// Stand-in for the Unity engine: sound, animation, rendering, light and cameras. Nothing is heard
// or drawn; each keeps the state the scripts read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		private float playedAt = -1;

		public bool isPlaying
		{
			get { return playedAt >= 0 && clip != null && Time.time < playedAt + clip.length; }
		}

		public void Play()
		{
			if (!enabled)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			playedAt = Time.time;
			Console.WriteLine("[audio] " + name + " plays " + clip + " at volume " + volume);
		}

		public void Stop()
		{
			playedAt = -1;
		}

		internal override void OnEnabledChanged()
		{
			Stop();
		}
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
		public int layer;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;
		private float playedAt;

		public AnimationState this[string name]
		{
			// A name that was never added throws KeyNotFoundException in this stub, here and in
			// CrossFade, unlike Unity, where the indexer gives null and CrossFade logs a warning
			// and plays nothing.
			get { return states[name]; }
		}

		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { clip = clip };
		}

		public bool isPlaying
		{
			get { return playing != null && Time.time < playedAt + playing.clip.length / playing.speed; }
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			if (!states.ContainsKey(clip.name))
			{
				AddClip(clip, clip.name);
			}
			CrossFade(clip.name);
			return true;
		}

		public void CrossFade(string name)
		{
			playing = states[name];
			playedAt = Time.time;
		}

		public string Current
		{
			get { return playing == null ? "" : playing.clip.name; }
		}
	}

	public class Material
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			offsets.TryGetValue(propertyName, out offset);
			return offset;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get { return ((Camera[])FindObjectsOfType(typeof(Camera))).FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		// A plain orthographic projection along z, the camera unrotated.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float pixelHeight = Screen.height * rect.height, pixelWidth = Screen.width * rect.width;
			float unitsPerPixel = 2 * orthographicSize / pixelHeight;
			return new Vector3(rect.x * Screen.width + pixelWidth / 2 + offset.x / unitsPerPixel,
				rect.y * Screen.height + pixelHeight / 2 + offset.y / unitsPerPixel, offset.z);
		}
	}
}
