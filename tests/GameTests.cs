using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Builds the menu with these choices and the game scene, as the start does, and runs the first
    /// frame, in which Game.Start deals. With free, only those tiles can be dealt or drawn.
    /// </summary>
    static Game Deal(string choices, int lastRoundWinner = 0, string free = null, int seed = 1)
    {
        // Seeding comes before the scenes are built, so the deal in the first frame draws the same
        // numbers for a given seed.
        Random.InitState(seed);
        // Setup survives LoadScene, so the one from an earlier test is removed here; otherwise
        // Find("Setup") would return it first, carrying its choices and winner into this test.
        GameObject oldSetup = GameObject.Find("Setup");
        if (oldSetup != null)
        {
            Object.DestroyImmediate(oldSetup);
        }
        // Choices split on single spaces, so "2 7 winner" sets players, tiles and f2p and leaves
        // direction and game type at their defaults. The winner is set before GameScene.
        Scenes.MainMenuScene(choices.Split(' ')).lastRoundWinner = lastRoundWinner;
        Game game = Scenes.GameScene();
        if (free != null)
        {
            for (int x = 0; x < 28; x++)
            {
                // For example, free "55 66" marks the other 26 tiles as used, so one tile each
                // gives one of these to each seat.
                game.usedDominoes[x] = !free.Split(' ').Contains(game.allDominoes[x]);
            }
        }
        Engine.Frame(0.02f);
        return game;
    }

    static void Click(GameObject clicked)
    {
        clicked.SendMessage("OnMouseDown");
        Engine.Frame(0.02f);
    }

    static GameObject[] Markers()
    {
        return GameObject.FindGameObjectsWithTag("empty");
    }

    static UIControl Canvas()
    {
        return GameObject.Find("CanvasGame").GetComponent<UIControl>();
    }

    static void ClickDrawButton()
    {
        // This calls the handler directly, so it also runs while the button is hidden, where it
        // must do nothing.
        Canvas().DrawOrPass();
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// Each row gives the expected hand sizes of seats 2 to 4: with two players seat 4 is the other
    /// seat, and with three players seat 4 sits out.
    /// </summary>
    [Theory]
    [InlineData(2, 0, 0, 7)]
    [InlineData(3, 7, 7, 0)]
    [InlineData(4, 7, 7, 7)]
    public void DealGivesEachSeatInPlayItsOwnTiles(int players, int seat2, int seat3, int seat4)
    {
        // With the winner rule and no last winner, no computer seat lays before the asserts, so
        // every hand still holds its dealt count.
        Game game = Deal(players + " 7 winner");
        Assert.Equal(new[] { 7, seat2, seat3, seat4 }, new[] { game.playerD.Count, game.cpu2D.Count, game.cpu3D.Count, game.cpu4D.Count });
        List<string> cpuTiles = game.cpu2D.Cast<string>().Concat(game.cpu3D.Cast<string>()).Concat(game.cpu4D.Cast<string>()).ToList();
        List<string> dealt = cpuTiles.Concat(game.playerD.Cast<string>()).ToList();
        Assert.Equal(dealt.Count, dealt.Distinct().Count());
        Assert.Equal(28 - dealt.Count, game.CountFreeDominoes());
        // Computer tiles are dealt face down, turned 180 about x.
        Assert.All(cpuTiles, name => Assert.Equal(180f, GameObject.Find(name).transform.rotation.eulerAngles.x));
    }

    // Seed 1 gives 66 to seat 1, seed 3 to seat 4, which lays at once; with no double seat 1 starts.
    [Theory]
    [InlineData("55 66", 1, 1)]
    [InlineData("55 66", 3, 4)]
    [InlineData("01 23", 1, 1)]
    public void HighestDoubleStarts(string free, int seed, int starter)
    {
        Game game = Deal("2 1", 0, free, seed);
        // A computer starter lays during the first frame, giving 1 placed; seat 1 waits for a
        // click, leaving 0.
        Assert.Equal(starter == 1 ? 0 : 1, game.noPlaced);
    }

    [Fact]
    public void WithTheWinnerRuleLastRoundsWinnerStartsAndAComputerSeatPlaysAtOnce()
    {
        // Seat 4 starts as the last winner and lays in the first frame, leaving 6 tiles, and the
        // turn passes to seat 1.
        Game game = Deal("2 7 winner", 4);
        Assert.Equal(1, game.noPlaced);
        Assert.Equal(6, game.cpu4D.Count);
        Assert.Equal(Game.PlayerTurn.Player1, game.playerTurn);
    }

    [Fact]
    public void HumanMoveLaysTheSelectedTileAndPlayComesBackToSeat1()
    {
        Game game = Deal("2 7 winner");
        string name = (string)game.playerD[0];
        Click(GameObject.Find(name));
        // On an empty table, any tile gets the single marker at the origin.
        Assert.Single(Markers());
        Click(Markers()[0]);
        Assert.Equal(6, game.playerD.Count);
        Assert.DoesNotContain(name, game.playerD.Cast<string>());
        Domino first = GameObject.FindGameObjectsWithTag("domino").Select(d => d.GetComponent<Domino>()).Single(d => d.transform.position.x == 0);
        // The first tile has no neighbour, so it keeps the numbers in the order of its name.
        Assert.Equal(name, first.no1.ToString() + first.no2);
        // The second tile is seat 4's reply, made before the turn came back to seat 1.
        Assert.Equal(2, game.noPlaced);
        Assert.Empty(Markers());
        Assert.Equal(Game.PlayerTurn.Player1, game.playerTurn);
    }

    // No two of these tiles share a number: after seat 4 lays one, nothing else ever fits.
    [Fact]
    public void DrawButtonDrawsWhileTilesAreLeftThenPasses()
    {
        // Two tiles each are dealt from five free tiles, and seat 4 starts, so one tile is left to
        // draw.
        Game game = Deal("2 2 winner cw draw", 4, "00 11 22 33 45");
        Click(GameObject.Find((string)game.playerD[0]));
        Assert.Empty(Markers());
        Assert.True(game.showDrawButton);
        ClickDrawButton();
        // The draw takes the last free tile, and the hand goes from 2 to 3.
        Assert.Equal(3, game.playerD.Count);
        Assert.Equal(0, game.CountFreeDominoes());
        Assert.Equal(Game.PlayerTurn.Player1, game.playerTurn);
        // With no tile left, the click passes instead, and the round ends blocked.
        ClickDrawButton();
        Assert.Equal(3, game.playerD.Count);
        Assert.True(game.gameOver);
    }

    [Fact]
    public void DrawButtonPassesInABlockGameAndDoesNothingWhileATileFits()
    {
        Game game = Deal("2 7 winner cw block");
        // Seat 1 starts on an empty table, so every tile fits and the button stays hidden; the
        // click changes nothing.
        Assert.False(game.showDrawButton);
        ClickDrawButton();
        Assert.Equal(7, game.playerD.Count);
        Assert.Equal(0, game.noPassed);

        game = Deal("2 2 winner cw block", 4, "00 11 22 33 45");
        // In a block game the click passes without drawing: the hand stays at 2, and both seats
        // have passed.
        ClickDrawButton();
        Assert.Equal(2, game.playerD.Count);
        Assert.Equal(2, game.noPassed);
    }

    // Seat 2 starts; seed 1 gives each seat that follows it before seat 1 a tile that fits.
    [Theory]
    [InlineData("4 5 winner cw block", "2 4 3")]
    [InlineData("4 5 winner acw block", "2")]
    [InlineData("3 5 winner cw block", "2 3")]
    [InlineData("3 5 winner acw block", "2")]
    public void ComputerSeatsPlayInTurnOrderUntilSeat1(string choices, string seatsThatPlayed)
    {
        // Seat 2 is the last winner, so it starts.
        Game game = Deal(choices, 2);
        int[] hands = { game.cpu2D.Count, game.cpu3D.Count, game.cpu4D.Count };
        for (int seat = 2; seat <= 4; seat++)
        {
            int dealt = seat == 4 && choices[0] == '3' ? 0 : 5;
            // For example, with four players clockwise, seats 2, 4 and 3 each lay one tile, going
            // from 5 to 4, before seat 1; anticlockwise, only seat 2 lays.
            Assert.Equal(seatsThatPlayed.Contains(seat.ToString()) ? dealt - 1 : dealt, hands[seat - 2]);
        }
        Assert.Equal(Game.PlayerTurn.Player1, game.playerTurn);
    }

    [Fact]
    public void EmptyHandWinsAndComputerTilesTurnFaceUp()
    {
        Game game = Deal("2 1 winner");
        string seat4Tile = (string)game.cpu4D[0];
        Click(GameObject.Find((string)game.playerD[0]));
        Click(Markers()[0]);
        Assert.True(game.gameOver);
        Assert.True(Canvas().scorePanel.activeSelf);
        // Seat 4's score is the pip sum of its one remaining tile, read from the two digits of its
        // name, so "36" gives 9.
        Assert.Equal("Player 1 wins\nPlayer 1: 0\nPlayer 4: " + (seat4Tile[0] - '0' + seat4Tile[1] - '0'), Canvas().scoreText.text);
        Vector3 turn = GameObject.Find(seat4Tile).transform.rotation.eulerAngles;
        // A turned-up computer tile is 180 about x plus 180 about z.
        Assert.Equal(360f, turn.x + turn.z);
    }

    [Fact]
    public void WinnerIsKeptAsASeatAndStartsTheNextRound()
    {
        // Seat 4 starts, lays its only tile and wins; with two players Game reports it as slot 2.
        Game game = Deal("2 1 winner", 4);
        // Seat 4 lays its only tile in the first frame, so the round is already over.
        Assert.True(game.gameOver);
        Setup setup = GameObject.Find("Setup").GetComponent<Setup>();
        Assert.Equal(4, setup.lastRoundWinner);
        // A new scene without Deal keeps this Setup, so seat 4 starts again and lays in the first
        // frame.
        game = Scenes.GameScene();
        Engine.Frame(0.02f);
        Assert.Equal(1, game.noPlaced);
    }

    // Seat 4 lays one double, then both seats pass. Seed 2 leaves seat 1 the lower hand; seed 5 a
    // tie, which goes to the second slot, seat 4.
    [Theory]
    [InlineData(2, "Player 1 wins\nPlayer 1: 2\nPlayer 4: 4")]
    [InlineData(5, "Player 4 wins\nPlayer 1: 6\nPlayer 4: 6")]
    public void BlockedRoundGoesToTheLowestHand(int seed, string panel)
    {
        // Four doubles share no number, so after seat 4 lays one, nothing fits, and in a block
        // game the click passes.
        Game game = Deal("2 2 winner cw block", 4, "00 11 22 33", seed);
        ClickDrawButton();
        Assert.True(game.gameOver);
        Assert.Equal(panel, Canvas().scoreText.text);
    }

    [Fact]
    public void WholeRoundLaysTilesEndToEndWithMatchingNumbers()
    {
        Game game = Deal("4 5");
        // The cap of 100 moves stops a round that never ends from hanging the test.
        for (int move = 0; move < 100 && !game.gameOver; move++)
        {
            if (game.showDrawButton)
            {
                ClickDrawButton();
                continue;
            }
            // The hand is copied because laying a tile changes it. Each tile is clicked in turn,
            // and the first one that shows a marker is laid on the first marker.
            foreach (string name in game.playerD.Cast<string>().ToList())
            {
                Click(GameObject.Find(name));
                if (Markers().Length > 0)
                {
                    Click(Markers()[0]);
                    break;
                }
            }
        }
        Assert.True(Canvas().scorePanel.activeSelf);
        List<Domino> row = GameObject.FindGameObjectsWithTag("domino").Select(d => d.GetComponent<Domino>()).OrderBy(d => d.transform.position.x).ToList();
        Assert.Equal(game.noPlaced, row.Count);
        for (int x = 1; x < row.Count; x++)
        {
            // Touching ends match: each tile's left number equals the right number of the tile
            // before it.
            Assert.Equal(row[x - 1].no2, row[x].no1);
            // This is the same spacing as CreateEmptyAt: a double followed by a plain tile is 0.5
            // + 1 = 1.5 apart.
            float gap = (row[x - 1].no1 == row[x - 1].no2 ? 0.5f : 1f) + (row[x].no1 == row[x].no2 ? 0.5f : 1f);
            Assert.Equal(gap, row[x].transform.position.x - row[x - 1].transform.position.x, 3);
        }
    }
}
