/*
 * Opens two fixed web pages in the system browser, one for each public method.
 */
using UnityEngine;

public class IntroduceJangAvar : MonoBehaviour
{

    public void OpenAparat()
    {
        Application.OpenURL("https://www.aparat.com/v/example");
    }

    public void OpenMarket()
    {
        Application.OpenURL("https://cafebazaar.ir/app/ir.fenvitia.jangavar");
    }

}
