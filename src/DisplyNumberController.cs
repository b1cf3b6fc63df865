using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number (a price or a repair cost) in the Text it holds.
/// </summary>
public class DisplyNumberController : MonoBehaviour
{
    public Text text;

    public void setNumber(string number)
    {
        text.text = number;
    }

    /// <summary>
    /// Also puts this object's renderer, where it has one, on the given sorting layer and order.
    /// </summary>
    public void setNumber(string number, string sortingLayerName, int sortingLayerID, int sortingOrder)
    {
        setNumber(number);
        Renderer numberRenderer = GetComponent<Renderer>();
        if (numberRenderer != null)
        {
            numberRenderer.sortingLayerName = sortingLayerName;
            numberRenderer.sortingLayerID = sortingLayerID;
            numberRenderer.sortingOrder = sortingOrder;
        }
    }

    public void setScale(Vector3 scale)
    {
        transform.localScale = scale;
    }

    public void isactive(bool b)
    {
        gameObject.SetActive(b);
    }
}
