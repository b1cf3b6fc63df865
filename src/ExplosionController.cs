/*
 * Resizes an explosion by power and removes it once its current animation state has played
 * through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionController : MonoBehaviour {

    [SerializeField] Animator anim;

    public void SetScale(float power)
    {
        // Power 15 keeps the size, 25 scales it by 1.2 and 5 by 0.8.
        transform.localScale *= (1 + (power / 10f - 1.5f)/5f);
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(DestroyThis());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator DestroyThis ()
    {
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        Destroy(gameObject);
    }
}
