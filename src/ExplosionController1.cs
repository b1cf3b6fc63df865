using UnityEngine;

/// <summary>
/// Has no behaviour; only the Unity message stubs are present.
/// </summary>
public class ExplosionController1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
