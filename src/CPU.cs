using UnityEngine;
using System.Collections;

public class CPU : MonoBehaviour
{
    private Game gameScr;

    void Awake()
    {
        gameScr = GameObject.Find("Game").GetComponent<Game>();
    }

    /// <summary>
    /// The seat on turn lays the first tile of its hand that fits an open end (any tile on an empty
    /// table) on the first marker, as a click would. With none, RepositionAdd draws and calls this
    /// again, or calls PassMove.
    /// </summary>
    public void PlayCPUMove()
    {
        ArrayList hand = gameScr.cpu4D;
        switch (gameScr.playerTurn)
        {
            case Game.PlayerTurn.Player2:
                hand = gameScr.cpu2D;
                break;
            case Game.PlayerTurn.Player3:
                hand = gameScr.cpu3D;
                break;
        }

        for (int x = 0; x < hand.Count; x++)
        {
            PlayerDomino dominoScr = GameObject.Find((string)hand[x]).GetComponent<PlayerDomino>();
            if (gameScr.noPlaced < 1 || dominoScr.no1 == gameScr.aNo1 || dominoScr.no2 == gameScr.aNo1 || dominoScr.no1 == gameScr.aNo2 || dominoScr.no2 == gameScr.aNo2)
            {
                gameScr.selected = dominoScr.gameObject;
                gameScr.pNo1 = dominoScr.no1;
                gameScr.pNo2 = dominoScr.no2;
                gameScr.CreatePossibleMoves();
                GameObject.FindGameObjectsWithTag("empty")[0].SendMessage("OnMouseDown");
                return;
            }
        }
        gameScr.RepositionAdd();
    }

    public void PassMove()
    {
        gameScr.PlayPass();
    }
}
