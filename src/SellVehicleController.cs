/*
 * A sell button on a vehicle's selection circle. A click replaces the vehicle with a camp, removes
 * the circle, and refunds the price the stage controller quotes for that vehicle type.
 */
using UnityEngine;

public class SellVehicleController : MonoBehaviour {

    public GameObject camp;
    [SerializeField] private GameObject sellPrice;

    private GameObject _grandFather;
    private GameObject _parent;
    private VehicleType _type;
    private StageController stageController;
    private int price;

    // Use this for initialization
    void Start () {
        // The button sits under a CoverCircleController whose GetMyParent returns the vehicle. The
        // vehicle's GetTargets supplies the type used for pricing.
        _grandFather = GetComponentInParent<CoverCircleController>().GetMyParent();
        _parent = GetComponentInParent<CoverCircleController>().gameObject;
        _type = _grandFather.GetComponent<GetTargets>().vehicleType;
        stageController = FindObjectOfType<StageController>();

        price = stageController.getprice(_type);
        sellPrice.GetComponent<DisplyNumberController>().setNumber(price.ToString(), GetComponent<SpriteRenderer>().sortingLayerName, GetComponent<SpriteRenderer>().sortingLayerID+1, 2);
        

    }

    void OnMouseDown()
    {
        if (stageController.IsMouseAction())
        {
            Instantiate(camp, _grandFather.transform.position, Quaternion.identity);
            Destroy(_grandFather);
            Destroy(_parent);
            stageController.AddBudget(price);

        }
    }
	
}
