/*
 * Weapon-selection popup that hides itself when a left mouse release lands outside its own
 * collider and outside each of the five weapon frames. Start hides the budget and no-weapon
 * messages and finds the StageController, whose prices CreateNumbers shows above the tank frame.
 */
using UnityEngine;

public class CirclesWeapon : MonoBehaviour
{
    public GameObject notEnoughBedget;
    public GameObject noWeaponTxt;
    public GameObject frameLeaser;
    public GameObject frameMagnetic;
    public GameObject frameTank;
    public GameObject frameTirbar;
    public GameObject frameBavar373;

    public GameObject priceTextprefabs;

    GameObject priceLabel;
    StageController stageController;
    DisplyNumberController displyNumber;

    void Start()
    {
        notEnoughBedget.SetActive(false);
        noWeaponTxt.SetActive(false);
        stageController = FindObjectOfType<StageController>();
    }

    /// <summary>
    /// Spawns a price label just above the tank frame. x is shifted by -0.2, and y is raised by
    /// half the frame's rendered height plus 0.1. The label is scaled to 0.6, and priceLabel is
    /// overwritten on each call.
    /// </summary>
    void CreateNumbers(VehicleType vehicleType)
    {

        priceLabel = Instantiate(priceTextprefabs,
               frameTank.transform.position + new Vector3(-0.2f, frameTank.GetComponent<Renderer>().bounds.size.y / 2 + 0.1f, 0),
            Quaternion.identity);

        displyNumber = priceLabel.GetComponent<DisplyNumberController>();
        displyNumber.setNumber(stageController.getprice(vehicleType).ToString());
        displyNumber.setScale(new Vector3(0.6f, 0.6f, 1f));

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && this.gameObject != null)
        {

            // z is set to 0 because Bounds.Contains also tests depth, and ScreenToWorldPoint
            // returns a point at the camera's depth.
            Vector3 mouPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mouPos.z = 0;

            // The popup closes only when the release point misses its own collider and every frame
            // collider. A hit on any one of them keeps it open.
            if (!GetComponent<Collider2D>().bounds.Contains(mouPos))
            {

                if (!frameBavar373.GetComponent<Collider2D>().bounds.Contains(mouPos))
                {

                    if (!frameMagnetic.GetComponent<Collider2D>().bounds.Contains(mouPos))
                    {

                        if (!frameTirbar.GetComponent<Collider2D>().bounds.Contains(mouPos))
                        {

                            if (!frameLeaser.GetComponent<Collider2D>().bounds.Contains(mouPos))
                            {

                                if (!frameTank.GetComponent<Collider2D>().bounds.Contains(mouPos))
                                {
                                    this.gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
