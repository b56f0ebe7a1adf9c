/*
 * Fills a loading bar and then loads "Scene_Start". On Web builds, Update polls the stream
 * progress of "Game" each frame and shows a rounded percent until it reaches 100. On Mobile, a
 * coroutine waits two seconds and then eases a simulated progress toward full until the bar
 * reaches 0.99. Both paths end in WaitToLoad, which waits half a second before loading.
 */
using UnityEngine;
using System.Collections;

public class PreLoader : MonoBehaviour
{
    private float percentage = 0;
	private float perc;
	
    public UILabel progressTitle;
    public UILabel progressPercent;
    public UISlider progressBar;
	
	private float progress = 0;
	private float startTime;
	
    private float sliderDuration = 12f;
	
	public enum DeviceType
    {
        Web,
        Mobile
    }
	
    public DeviceType CurrentBuildDevice;

    private void Start()
    {
        if (CurrentBuildDevice == DeviceType.Mobile)
            StartCoroutine(MobileLoadBar());
    }

    public void Update()
    {
        // Polling stops once percentage reaches 100, so WaitToLoad is started only once on this
        // path.
        if (CurrentBuildDevice == DeviceType.Web && percentage < 100)
            DownloadGame();
    }

    private void DownloadGame()
    {
        percentage = Application.GetStreamProgressForLevel("Game") * 100f;
		
		perc = Mathf.RoundToInt(this.percentage);

		this.progressBar.value = Application.GetStreamProgressForLevel("Game");
		
        progressPercent.text = perc.ToString();
		
        if (percentage >= 100)
            StartCoroutine(WaitToLoad(0.5f));
    }

    private IEnumerator MobileLoadBar()
    {
        yield return new WaitForSeconds(2f);

        startTime = Time.time;
		
        while (true)
        { 
			// Picks a new duration each frame from 62 to 123 seconds, since the int upper bound is
			// exclusive, so the rate of progress varies.
			sliderDuration = Random.Range(62,124);
			
			// Fixed time, with easings overtime
            float t = (Time.time - startTime) / sliderDuration;
            // Progress feeds back into SmoothStep, so each frame moves it part of the remaining
            // way toward 1; once t passes 1, it snaps to 1.
            progress = Mathf.SmoothStep(progress, 1.0f, t);
			progressBar.value = progress;
			
			progressPercent.text = Mathf.Round(this.progressBar.value * 100).ToString() + " %";
			
			// If the progress bar hit 99 or more, then we stop.
            if (progressBar.value >= 0.99f)
				break;
			
            yield return new WaitForEndOfFrame();
        }
		
		// Snaps the bar to full before loading, since the loop exits at 0.99.
		progressBar.value = 1;
		progressPercent.text = "100 %";

        StartCoroutine(WaitToLoad(0.5f));
    }

    private IEnumerator WaitToLoad(float amount)
    {
        yield return new WaitForSeconds(amount);         
		Application.LoadLevel("Scene_Start");
    }
		
}
