/*
 * A waypoint on the enemy path. An enemy entering its trigger is sent the position to head for
 * next, while the point tagged EndPoint ends the game.
 */
using UnityEngine;

public class RoadController : MonoBehaviour {
    public string tagName = "enemy_point_follow";
    public GameObject nextPoint;
    public GameObject[] arraynextPoint;
    private StageController stageController;

    // Use this for initialization
    void Start () {
        stageController = FindObjectOfType<StageController>();
    }

    // Update is called once per frame
    void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D col)
    {
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == tagName && gameObject.tag != "EndPoint")
        {
            // A set nextPoint takes priority. Otherwise one entry of arraynextPoint is picked at
            // random, and the integer Random.Range keeps the index within 0..Length-1.
            if ((nextPoint != null) || (arraynextPoint.Length == 0))
            {
                collider.gameObject.SendMessage("NextPoint", nextPoint.transform.position);
            }
            else
            {
                int choice = Random.Range(0, arraynextPoint.Length);
                collider.gameObject.SendMessage("NextPoint", arraynextPoint[choice].transform.position);
            }
        }
        else if((collider.gameObject.tag.Contains("enemy_point_follow")) && gameObject.tag == "EndPoint")
        {
            // EndPoint matches any tag containing the text, whereas waypoints need an exact match
            // with tagName.
            stageController.GameOver();
        }

    }

}
