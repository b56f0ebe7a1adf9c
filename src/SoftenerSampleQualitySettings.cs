/*
 * Each frame, in the editor as well, copies these values into the global QualitySettings,
 * overriding changes made elsewhere.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SoftenerSampleQualitySettings : MonoBehaviour {

	public int ShadowCascades;
	public float ShadowDistance = 20;

	void Update () 
	{
		QualitySettings.shadowDistance = ShadowDistance;
		QualitySettings.shadowCascades = ShadowCascades;
	}
}
