using UnityEngine;

/// <summary>
/// Shows health by stretching x. The x scale equals the given fraction, not the fraction times the
/// original width.
/// </summary>
public class HealthBarController : MonoBehaviour {

    Vector3 localScale;
    float percent;
    public void SetPercentHealth(float percent)
    {
        this.percent = percent;
    }
	// Use this for initialization
	void Start () {
        // Starts full; a value set before Start is overwritten here.
        percent = 1;
        localScale = transform.localScale;
    }
	
	// Update is called once per frame
	void Update () {
        localScale.x = percent;
        transform.localScale = localScale;
	}
}
