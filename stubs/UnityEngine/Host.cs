// Stand-in for the Unity engine: the player loop a host drives, one fixed-step frame at a time,
// with coroutines, time and key presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;

		public static readonly List<GameObject> Objects = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		private static int frame;

		public static bool Quitting { get; internal set; }

		// Clears every object, coroutine, key and the time, and reads PlayerPrefs afresh.
		public static void Reset()
		{
			Objects.Clear();
			coroutines.Clear();
			nextKeys.Clear();
			Keys.Clear();
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Quitting = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			PlayerPrefs.Reload();
		}

		public static void Press(KeyCode key)
		{
			nextKeys.Add(key);
		}

		// What physics does when two objects meet: both get OnCollisionEnter, if both colliders are
		// enabled.
		public static bool Collide(GameObject a, GameObject b)
		{
			Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
			// Unity's physics sends OnCollisionEnter only when at least one of the two objects has
			// a Rigidbody; here two enabled colliders are enough, and their positions are never
			// checked.
			if (first == null || second == null || !first.enabled || !second.enabled)
			{
				return false;
			}
			a.SendMessage("OnCollisionEnter", new Collision(b));
			b.SendMessage("OnCollisionEnter", new Collision(a));
			return true;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			frame++;
			Time.time = (float)(frame * (double)Step);
			Time.deltaTime = Step;
			Keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			List<MonoBehaviour> behaviours = Objects.SelectMany(go => go.Components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				if (Live(b))
				{
					b.started = true;
					b.Message("Start");
				}
			}
			Send(behaviours, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (Live(c.Owner) && c.Ready())
				{
					c.Step();
				}
			}
			Send(behaviours, "LateUpdate");
			Keys.Clear();
		}

		private static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Live(b))
				{
					b.Message(message);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where(c => c.Owner == owner).ToList())
			{
				c.Finish(false);
			}
		}

		internal static void Remove(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour Owner;
		private readonly IEnumerator routine;
		private Coroutine waitingFor;
		private Coroutine parent;
		private float resumeAt;
		private bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			this.routine = routine;
		}

		internal bool Ready()
		{
			return !done && waitingFor == null && Time.time >= resumeAt;
		}

		// Runs the routine to its next yield; a yielded coroutine resumes this one when it ends.
		internal void Step()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Finish(true);
				return;
			}
			waitingFor = routine.Current as Coroutine;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// WaitForEndOfFrame gets no special case here, so it resumes in the next frame,
			// whereas Unity resumes it at the end of the same frame.
			resumeAt = wait == null ? Time.time + Host.Step / 2 : Time.time + wait.Seconds;
			if (waitingFor != null)
			{
				if (waitingFor.done)
				{
					waitingFor = null;
				}
				else
				{
					waitingFor.parent = this;
				}
			}
		}

		// A coroutine stopped with its object does not resume the one waiting for it.
		internal void Finish(bool resumeParent)
		{
			done = true;
			Host.Remove(this);
			if (resumeParent && parent != null && parent.waitingFor == this)
			{
				parent.waitingFor = null;
				parent.Step();
			}
		}
	}
}
