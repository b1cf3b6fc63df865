/*
 * A stun wave that points at its target, stretches to reach it, and carries the stun duration set
 * by the firing turret. It removes itself after its animation state's length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MagneticWaveController : MonoBehaviour {

    private const float baseSize = 2.4f;
    [SerializeField] Animator anim;
    private float timeToStopMovment;

    public void setRotationAndScale(Vector3 point, float distance)
    {
        Vector3 direction = point - transform.position;
        transform.rotation = Quaternion.LookRotation(Vector3.forward, direction);
        setSize(distance);
    }

    public void settimeToStopMovment(float timeToStopMovment)
    {
        this.timeToStopMovment = timeToStopMovment;
    }

    public float gettimeToStopMovment()
    {
        return timeToStopMovment;
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(DestroyThis());
    }

    IEnumerator DestroyThis ()
    {
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        Destroy(gameObject);
    }

    void setSize(float distance)
    {
        // Length runs along local up, with baseSize as the unscaled reach: a distance of 4.8 gives
        // a y scale of 2.
        float distanceScale = distance / baseSize;
        transform.localScale = new Vector3(1.0f, distanceScale, 1.0f);

    }

}
