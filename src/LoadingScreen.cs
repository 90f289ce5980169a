/*
 * Fades a logo in from transparent to opaque over five seconds of frame time, then loads the
 * MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{

    public Image logo;

    private float timer;

    void Start()
    {
        logo.color = new Color(1, 1, 1, 0);
    }

    void Update()
    {
        // The timer is clamped to 5, so alpha never goes above 1. The first frame after that goes
        // to the else branch and loads the scene.
        if (timer < 5f)
        {
            timer = timer + (1 * Time.deltaTime);
            if (timer > 5f)
            {
                timer = 5f;
            }
            logo.color = new Color(1, 1, 1, (timer / 5f));
        }
        else
        {
            logo.color = new Color(1, 1, 1, 1f);
            SceneManager.LoadScene("MainMenu");
        }
    }
}
