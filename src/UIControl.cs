using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour
{
    public GameObject scorePanel, drawButton;

    public Text scoreText;

    private Game gameScr;
    private Setup setScr;

    void Awake()
    {
        gameScr = GameObject.Find("Game").GetComponent<Game>();
        setScr = GameObject.Find("Setup").GetComponent<Setup>();
    }

    /// <summary>
    /// The draw button shows while seat 1 is on turn in a round still going and no tile of its hand
    /// fits an open end.
    /// </summary>
    void Update()
    {
        bool fits = false;
        for (int x = 0; x < gameScr.playerD.Count; x++)
        {
            PlayerDomino dominoScr = GameObject.Find((string)gameScr.playerD[x]).GetComponent<PlayerDomino>();
            if (gameScr.noPlaced < 1 || dominoScr.no1 == gameScr.aNo1 || dominoScr.no2 == gameScr.aNo1 || dominoScr.no1 == gameScr.aNo2 || dominoScr.no2 == gameScr.aNo2)
            {
                fits = true;
            }
        }
        gameScr.showDrawButton = gameScr.playerTurn == Game.PlayerTurn.Player1 && !gameScr.gameOver && !fits;
        drawButton.SetActive(gameScr.showDrawButton);
    }

    /// <summary>
    /// The draw button's handler: draws in a "draw" game while tiles are left, else passes.
    /// </summary>
    public void DrawOrPass()
    {
        if (gameScr.showDrawButton)
        {
            if (setScr.gameType == "draw" && gameScr.CountFreeDominoes() > 0)
            {
                gameScr.RepositionAdd();
            }
            else
            {
                gameScr.PlayPass();
            }
        }
    }

    /// <summary>
    /// Scores come in slots of the seats in play: with two players slot 2 is seat 4, with three the
    /// seats are 1, 2 and 3. The winner is kept as a seat for the "winner" rule of the next round.
    /// </summary>
    public void ShowScoresPanel(int winner, int s1, int s2, int s3, int s4)
    {
        int[] seats = gameScr.playerNo == 2 ? new int[] { 1, 4 } : new int[] { 1, 2, 3, 4 };
        int[] scores = { s1, s2, s3, s4 };
        setScr.lastRoundWinner = seats[winner - 1];
        string text = "Player " + setScr.lastRoundWinner + " wins";
        for (int x = 0; x < gameScr.playerNo; x++)
        {
            text = text + "\nPlayer " + seats[x] + ": " + scores[x];
        }
        scoreText.text = text;
        scorePanel.SetActive(true);
    }
}
