/*
 * Each frame, in the editor as well, turns the light on only when the Pro license state matches
 * ProOnly, and off otherwise.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SoftenerSampleProLightToggler : MonoBehaviour
{
    public bool ProOnly;

    void Update()
    {
        bool isPro = Application.HasProLicense();
        
        if (isPro && !ProOnly || (!isPro && ProOnly))
            light.enabled = false;
        else
            light.enabled = true;
    }
}
