// The host's part of the Unity player: it builds, in code, the scenes that the editor would hold.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// The splash: a logo Image that LoadingScreen fades in before it loads "MainMenu".
    /// </summary>
    public static Image LoadingScene()
    {
        SceneManager.LoadScene("Loading");
        GameObject logo = new GameObject("Logo");
        Image image = logo.AddComponent<Image>();
        logo.AddComponent<LoadingScreen>().logo = image;
        return image;
    }

    /// <summary>
    /// The main menu fills Setup from its choices, in the order players, tiles, f2p, direction,
    /// game type (any left out keep Setup's defaults), and keeps it for the game scenes. HomeAd is
    /// its store link button.
    /// </summary>
    public static Setup MainMenuScene(string[] choices)
    {
        SceneManager.LoadScene("MainMenu");
        GameObject setupObject = new GameObject("Setup");
        Object.DontDestroyOnLoad(setupObject);
        Setup setup = setupObject.AddComponent<Setup>();
        if (choices.Length > 0)
        {
            setup.playerNo = int.Parse(choices[0]);
        }
        if (choices.Length > 1)
        {
            setup.dominoStartNo = int.Parse(choices[1]);
        }
        if (choices.Length > 2)
        {
            setup.f2p = choices[2];
        }
        if (choices.Length > 3)
        {
            setup.direction = choices[3];
        }
        if (choices.Length > 4)
        {
            setup.gameType = choices[4];
        }
        new GameObject("HomeAd").AddComponent<HomeAd>();
        return setup;
    }

    /// <summary>
    /// The game scene, with the Setup kept from the menu. Game.Start deals in the first frame.
    /// </summary>
    public static Game GameScene()
    {
        SceneManager.LoadScene("Game");
        Game game = new GameObject("Game").AddComponent<Game>();
        game.P1DH = Holder("P1DH", 0, -6);
        game.P2DH = Holder("P2DH", 9, 0);
        game.P3DH = Holder("P3DH", -9, 0);
        game.P4DH = Holder("P4DH", 0, 6);
        game.dominoPrefab = Prefab<Domino>("dominoPrefab", "domino");
        game.playerDomino = Prefab<PlayerDomino>("playerDomino", "Untagged");
        game.cpuDomino = Prefab<PlayerDomino>("cpuDomino", "Untagged");
        game.emptyDomino = Prefab<EmptyDomino>("emptyDomino", "empty");
        game.allDominoes = new string[28];
        game.usedDominoes = new bool[28];
        // Blank placeholders for the tile art.
        game.dominoTexture = new Texture[28];
        game.playTexture = new Texture[28];
        int index = 0;
        for (int no1 = 0; no1 <= 6; no1++)
        {
            for (int no2 = no1; no2 <= 6; no2++)
            {
                game.allDominoes[index] = no1.ToString() + no2;
                game.dominoTexture[index] = new Texture();
                game.playTexture[index] = new Texture();
                index++;
            }
        }
        new GameObject("CPU").AddComponent<CPU>();
        UIControl ui = new GameObject("CanvasGame").AddComponent<UIControl>();
        ui.scorePanel = new GameObject("ScorePanel");
        ui.scoreText = ui.scorePanel.AddComponent<Text>();
        ui.scorePanel.SetActive(false);
        ui.drawButton = new GameObject("DrawButton");
        return game;
    }

    static Transform Holder(string name, float x, float z)
    {
        Transform holder = new GameObject(name).transform;
        holder.position = new Vector3(x, 0, z);
        return holder;
    }

    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<Renderer>();
        prefab.AddComponent<T>();
        return prefab;
    }
}
