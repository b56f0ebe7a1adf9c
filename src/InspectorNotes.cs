using UnityEngine;
using System.Collections.Generic;

/// <summary>[Editor] Adds notes to the inspector.</summary>
[System.Serializable]
public class InspectorNotes : MonoBehaviour
{
	/// <summary>the text that contains descrption of methods.</summary>
	public string descriptionText;
	
	/// <summary>the method strings.</summary>
	public List<string> methodStrings = new List<string>();
	
	/// <summary>the todo strings.</summary>
	public List<string> todoStrings = new List<string>();
}
