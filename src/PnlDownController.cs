using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Bottom panel of the upgrade scene.
/// </summary>
public class PnlDownController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void MainMenu()
    {
        // Scene names must match those in the build settings.
        SceneManager.LoadScene("MainMenu");
    }
}
