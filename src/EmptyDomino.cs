using UnityEngine;

public class EmptyDomino : MonoBehaviour
{
    // The table tile and the end of it that this move marker was made for; none at the origin.
    public Domino neighbour;

    public bool leftEnd = false;

    private Game gameScr;

    void Awake()
    {
        gameScr = GameObject.Find("Game").GetComponent<Game>();
    }

    /// <summary>
    /// Lays the selected tile here, its matching number against the neighbour, whose end closes.
    /// DestroySelection comes last, because it destroys this marker.
    /// </summary>
    void OnMouseDown()
    {
        GameObject domino = Instantiate(gameScr.dominoPrefab, transform.position, transform.rotation) as GameObject;
        domino.GetComponent<Renderer>().material.mainTexture = gameScr.playTexture[System.Array.IndexOf(gameScr.allDominoes, gameScr.selected.name)];
        Domino dominoScr = domino.GetComponent<Domino>();
        dominoScr.no1 = gameScr.pNo1;
        dominoScr.no2 = gameScr.pNo2;
        if (neighbour != null)
        {
            int match = leftEnd ? neighbour.no1 : neighbour.no2;
            int other = (gameScr.pNo1 == match) ? gameScr.pNo2 : gameScr.pNo1;
            if (leftEnd)
            {
                dominoScr.no1 = other;
                dominoScr.no2 = match;
                dominoScr.rightOpen = false;
                neighbour.leftOpen = false;
            }
            else
            {
                dominoScr.no1 = match;
                dominoScr.no2 = other;
                dominoScr.leftOpen = false;
                neighbour.rightOpen = false;
            }
        }
        gameScr.noPlaced = gameScr.noPlaced + 1;
        gameScr.DestroySelection();
    }
}
