/*
 * Fades a UIWidget's alpha with TweenAlpha and turns the widget off once it is fully transparent.
 * Each fade stops the last tween, enables the widget, tweens from the current alpha, and runs
 * CheckEnablePanel when done. SetAlpha jumps straight to a value. _container is fetched in
 * OnEnable and again after a scene load.
 */
using UnityEngine;

public class PanelTween : MonoBehaviour {
	/// <summary>
	/// Default fade length in seconds.
	/// </summary>
	private const float TRANSITION_SPEED = .1f;
	
	private UIWidget _container;
	private TweenAlpha _ta;

	public bool IsVisible { get { return _container.alpha > 0; } }
	
	public float Alpha {
		get { return _container.alpha; }
		set { _container.alpha = value; }
	}
	
	void OnEnable() {
		_container = GetComponent<UIWidget>();
	}
	
	void CheckEnablePanel() {
		_container.enabled = Alpha > 0;
	}
	
	void OnLevelWasLoaded() {
		_container = GetComponent<UIWidget>();
	}
		
	public void SetAlpha(float alpha) {
		// Stopping first keeps a running tween from overwriting the alpha set here.
		StopIfRunning();	
		_container.alpha = alpha;
		CheckEnablePanel();
	}
	
	public void FadeContainerToAlpha(float targetAlpha, float time=TRANSITION_SPEED) {
		_container.enabled = true;
		StopIfRunning();	
		_ta = UITweener.Begin<TweenAlpha>(gameObject, time);
		_ta.from = Alpha;
		_ta.to = targetAlpha;	

		// Set replaces any earlier finish callback rather than adding another one.
		EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
	}
	
	public void FadeContainerIn(float time=TRANSITION_SPEED) {
		StopIfRunning();
		_container.enabled = true;		
		_ta = UITweener.Begin<TweenAlpha>(gameObject, time);
		_ta.from = Alpha;
		_ta.to = 1f;

		EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
	}
	
	public void FadeContainerOut(float time=TRANSITION_SPEED) {
		StopIfRunning();
		_container.enabled = true;
		_ta = UITweener.Begin<TweenAlpha>(gameObject, time);
		_ta.from = Alpha;
		_ta.to = 0f;

		EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
	}

	public void FadeContainerOutWithTime(float time) {
		StopIfRunning();
		_container.enabled = true;
		_ta = UITweener.Begin<TweenAlpha>(gameObject, time);
		_ta.from = Alpha;
		_ta.to = 0f;
		
		EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
	}
	
	public void FadeContainerOutIn() {
		// Snapping to 0 first means the panel always fades in from fully transparent.
		SetAlpha(0);
		FadeContainerIn(TRANSITION_SPEED);
	}
	
	/* Helpers */
	void StopIfRunning() {
		if (_ta != null) _ta.enabled = false;
	}
	
	public static void FadeInContainers(params PanelTween[] pts) {
		foreach (PanelTween pt in pts) {
			pt.FadeContainerIn(TRANSITION_SPEED);
		}
	}
	
	public static void FadeOutContainers(params PanelTween[] pts) {
		foreach (PanelTween pt in pts) {
			pt.FadeContainerOut(TRANSITION_SPEED);
		}
	}	
}
