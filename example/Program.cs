// The start: it does the Unity player's part in a console. It shows the loading scene, then turns
// typed commands in the main menu and the game scene into the clicks that the scripts answer, runs
// a frame after each and prints what a player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The arguments are the menu choices in order; a first or second one that is not a whole
    /// number makes int.Parse throw before any command is read.
    /// </summary>
    public static void Main(string[] args)
    {
        Image logo = Scenes.LoadingScene();
        // The loop ends only once a frame's Start or Update calls
        // SceneManager.LoadScene("MainMenu"), and it prints the logo's alpha after each
        // half-second frame.
        while (SceneManager.GetActiveScene().name != "MainMenu")
        {
            Engine.Frame(0.5f);
            Console.WriteLine("Logo alpha " + logo.color.a);
        }
        Setup setup = Scenes.MainMenuScene(args);
        Console.WriteLine("Main menu: " + setup.playerNo + " players, " + setup.dominoStartNo + " tiles, first " + setup.f2p + ", " + setup.direction + ", " + setup.gameType);
        Console.WriteLine("Commands: ad, play, quit");
        Game game = null;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Extra spaces are dropped, a blank line gives an empty command that falls to the help
            // text, and words past the second are ignored.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            string argument = words.Length > 1 ? words[1] : "";
            if (command == "quit")
            {
                return;
            }
            // Menu commands work only until a game exists; after that, "ad" and "play" fall to the
            // game help text, and HomeAd is gone with the menu scene.
            if (game == null)
            {
                if (command == "ad")
                {
                    GameObject.Find("HomeAd").GetComponent<HomeAd>().OpenDotsAndBoxes();
                }
                else if (command == "play")
                {
                    // Menu commands run no frame, so the frame at the end of this pass is the game
                    // scene's first, and the hand printed is already dealt.
                    game = Scenes.GameScene();
                }
                else
                {
                    Console.WriteLine("Commands: ad, play, quit");
                }
            }
            else if (command == "select")
            {
                // A hand tile's name is its two digits, as in "select 36";
                // PlayerDomino.OnMouseDown decides whether the click counts.
                GameObject tile = GameObject.Find(argument);
                if (tile == null || tile.GetComponent<PlayerDomino>() == null)
                {
                    Console.WriteLine("No tile " + argument);
                }
                else
                {
                    tile.SendMessage("OnMouseDown");
                }
            }
            else if (command == "place")
            {
                // Markers are numbered from 1 in scene order, the order Print lists them in, so
                // "place 1" clicks markers[0]; with no markers, every number is rejected.
                GameObject[] markers = GameObject.FindGameObjectsWithTag("empty");
                int n;
                if (!int.TryParse(argument, out n) || n < 1 || n > markers.Length)
                {
                    Console.WriteLine("No marker " + argument);
                }
                else
                {
                    markers[n - 1].SendMessage("OnMouseDown");
                }
            }
            else if (command == "draw")
            {
                if (game.showDrawButton)
                {
                    GameObject.Find("CanvasGame").GetComponent<UIControl>().DrawOrPass();
                }
                else
                {
                    Console.WriteLine("No draw button");
                }
            }
            else if (command == "next" && game.gameOver)
            {
                game = Scenes.GameScene();
            }
            else
            {
                Console.WriteLine("Commands: select NAME, place N, draw, next (once the round is over), quit");
            }
            if (game != null)
            {
                Engine.Frame(0.02f);
                Print(game);
            }
        }
    }

    static void Print(Game game)
    {
        Console.WriteLine(game.gameOver ? "Round over" : "Turn: " + game.playerTurn);
        List<GameObject> table = new List<GameObject>(GameObject.FindGameObjectsWithTag("domino"));
        table.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
        string row = "Table:";
        foreach (GameObject tile in table)
        {
            Domino domino = tile.GetComponent<Domino>();
            row = row + " [" + domino.no1 + "|" + domino.no2 + "]";
        }
        Console.WriteLine(row);
        // Hands are indexed by seat minus one; seats not in play have empty hands and are skipped,
        // so with two players seats 1 and 4 are shown.
        ArrayList[] hands = { game.playerD, game.cpu2D, game.cpu3D, game.cpu4D };
        for (int seat = 1; seat <= 4; seat++)
        {
            if (hands[seat - 1].Count > 0)
            {
                string hand = "Player" + seat + ":";
                foreach (string name in hands[seat - 1])
                {
                    // A computer tile lies turned 180 about x, face down, until the round's end
                    // turns it 180 about z.
                    Vector3 turn = GameObject.Find(name).transform.rotation.eulerAngles;
                    // Seat 1's tiles give 0, and a face-down tile gives 180 and prints as ##. A
                    // turned-up one gives 360, which % 360 makes 0.
                    hand = hand + ((turn.x + turn.z) % 360 == 180 ? " ##" : " " + name);
                }
                Console.WriteLine(hand);
            }
        }
        GameObject[] markers = GameObject.FindGameObjectsWithTag("empty");
        for (int x = 0; x < markers.Length; x++)
        {
            EmptyDomino marker = markers[x].GetComponent<EmptyDomino>();
            // A marker with no neighbour is for the first tile; any other marker shows the number
            // it joins, no1 at a left end and no2 at a right end.
            string end = marker.neighbour == null ? "first tile" : marker.leftEnd ? "left end " + marker.neighbour.no1 : "right end " + marker.neighbour.no2;
            Console.WriteLine("Marker " + (x + 1) + ": " + end);
        }
        if (game.showDrawButton)
        {
            Console.WriteLine("Draw button shown: draw");
        }
        UIControl ui = GameObject.Find("CanvasGame").GetComponent<UIControl>();
        if (ui.scorePanel.activeSelf)
        {
            Console.WriteLine(ui.scoreText.text + "\n(next: another round)");
        }
    }
}
