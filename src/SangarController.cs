/*
 * A player bunker whose health enemies wear down through Attack and the player can buy back. Awake
 * raises the starting health by the stored upgrade level before Start records it as full, so the
 * bar and the repair cost measure against the upgraded maximum. Each frame Update keeps the repair
 * panel's cost in step with missing health and budget. It then handles clicks: on the OK button to
 * pay and heal, or on the bunker to open the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class SangarController : MonoBehaviour {
    public GameObject fullHealthBar;
    public float health;
    public GameObject destroyExplosionPrefab;
    public Text txtPercent;
    public GameObject repairSangar;
    public GameObject textNumber;
    public Renderer okRender;
    private float fullHealth;
    private DisplyNumberController displyNumber;
    private StageController stageController;
    private float currentSubHealth;

    /// <summary>
    /// Health is clamped at 0 so the bar never gets a negative fraction. At 0 the bunker is
    /// destroyed and replaced by an explosion.
    /// </summary>
    public void Attack(float power){
        health -= power;
        if (health < 0)
            health = 0;
        updateHealthBar();
        if (health <= 0)
        {
            Destroy(gameObject);
            Instantiate(destroyExplosionPrefab, transform.position, Quaternion.identity);
        }
    }
    void updateHealthBar()
    {
        fullHealthBar.GetComponentInChildren<HealthBarController>().SetPercentHealth(health / fullHealth);
        // Truncated toward zero, so 45 of 180 shows 25.
        int percent = (int)((health / fullHealth) * 100);
        if(txtPercent != null)
            txtPercent.text = percent.ToString();
    }

    private void SetExtras()
    {
        health = GetExtraHealth();

    }

    public float GetExtraHealth()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        // Adds 20% per level above 1, so 100 at level 3 gives 180.
        return health + health * (read.GetExtra_Health() - 1) / 5f;
    }

    private void Awake()
    {
        SetExtras();
    }
    // Use this for initialization
    void Start () {
        fullHealth = health;
        fullHealthBar.transform.rotation = Quaternion.identity;
        stageController = FindObjectOfType<StageController>();
        displyNumber = textNumber.GetComponent<DisplyNumberController>();
        displyNumber.setScale(new Vector3(0.7F, 0.7F, 1.0f));
        repairSangar.SetActive(false);
        displyNumber.isactive(false);
        currentSubHealth = 0;
    }

    void OnMouseDown()
    {

    }
	// Update is called once per frame
	public void Update () {
        // The shown cost is refreshed only while the repair panel is open and the missing amount
        // has changed, or the shown cost is more than the budget.
        if ((currentSubHealth != (fullHealth - health) || currentSubHealth > stageController.GetBudget()) && repairSangar.active)
        {
            // The cost is the missing health, limited by the budget: full 180, health 100 and
            // budget 50 give 50.
            int cost = (int)Mathf.Clamp((fullHealth - health), 0, stageController.GetBudget());
            displyNumber.setNumber(cost+"");
            currentSubHealth = cost;
        }

        if (stageController.IsMouseAction())
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                p.z = gameObject.transform.position.z;

                // The OK button is checked before the bunker's own bounds, so a press on it pays
                // rather than reopening the panel.
                if (okRender.bounds.Contains(p))
                {
                    stageController.SubtractBudget((int)currentSubHealth);
                    health += currentSubHealth;
                    updateHealthBar();
                }
                else if (GetComponent<Renderer>().bounds.Contains(p))
                {
                    repairSangar.SetActive(true);
                    displyNumber.isactive(true);

                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Unlike the press check, z is set to 0 here, so the release test uses the world
                // plane at z 0.
                p.z = 0;
                if (!GetComponent<Renderer>().bounds.Contains(p))
                {
                    displyNumber.isactive(false);
                    repairSangar.SetActive(false);
                }

            }
        }
    }
}
