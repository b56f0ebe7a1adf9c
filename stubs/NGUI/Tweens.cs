// Small working replacement for NGUI's tweens and event delegates, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	// Leaves only this callback in the list.
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
		{
			del.callback();
		}
	}
}

/// <summary>
/// Moves its value from `from` to `to` over duration while enabled, then disables itself and runs
/// onFinished. A tween stays idle until Begin or PlayForward.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float factor;

	protected UITweener()
	{
		enabled = false;
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0;
		tween.enabled = true;
		return tween;
	}

	public void ResetToBeginning()
	{
		factor = 0;
		Sample(0);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		Sample(factor);
		if (factor >= 1)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}

public class TweenVolume : UITweener
{
	public float from = 1, to = 1;

	public float value
	{
		get { return audio.volume; }
	}

	protected override void Sample(float factor)
	{
		audio.volume = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}
