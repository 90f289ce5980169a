/*
 * Holds one public method that opens a store page through Application.OpenURL.
 */
using UnityEngine;

public class HomeAd : MonoBehaviour
{

    public void OpenDotsAndBoxes()
    {
        Application.OpenURL("market://details?id=com.example.dotsandboxes");
    }
}
