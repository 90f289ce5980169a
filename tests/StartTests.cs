/*
 * Drives the loading and main menu scenes frame by frame, then checks the logo's fade timing, the
 * switch to the main menu, and the URL the home ad's store link opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void LogoFadesInOverFiveSecondsThenTheMainMenuLoads()
    {
        Image logo = Scenes.LoadingScene();
        Engine.Frame(2.5f);
        // After 2.5 of the 5 seconds, alpha is expected at 2.5 / 5 = 0.5.
        Assert.Equal(0.5f, logo.color.a);
        Engine.Frame(2.5f);
        Assert.Equal(1f, logo.color.a);
        // At full alpha the scene is still Loading; only the next short frame should bring
        // MainMenu.
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Engine.Frame(0.02f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoreLinkOpensTheStorePage()
    {
        Scenes.MainMenuScene(new string[0]);
        GameObject.Find("HomeAd").GetComponent<HomeAd>().OpenDotsAndBoxes();
        Assert.Equal("market://details?id=com.example.dotsandboxes", Application.openedURL);
    }
}
