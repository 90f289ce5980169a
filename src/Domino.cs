using UnityEngine;

public class Domino : MonoBehaviour
{
    // A tile on the table: its numbers as laid, left to right along x, and which ends still take a
    // tile.
    public int no1 = 0, no2 = 0;

    public bool leftOpen = true, rightOpen = true;

    private Game gameScr;

    void Awake()
    {
        gameScr = GameObject.Find("Game").GetComponent<Game>();
    }

    public void GetFreeNumbers()
    {
        if (leftOpen)
        {
            gameScr.aNo1 = no1;
        }
        if (rightOpen)
        {
            gameScr.aNo2 = no2;
        }
    }

    /// <summary>
    /// Puts a marker beyond each open end whose number the selected tile has.
    /// </summary>
    public void CreateEmpty()
    {
        if (leftOpen && (no1 == gameScr.pNo1 || no1 == gameScr.pNo2))
        {
            CreateEmptyAt(true);
        }
        if (rightOpen && (no2 == gameScr.pNo1 || no2 == gameScr.pNo2))
        {
            CreateEmptyAt(false);
        }
    }

    /// <summary>
    /// Tiles lie end to end along x, 2 long, and a double lies crosswise, 1 wide, so the marker's
    /// centre is half of each away from this tile's.
    /// </summary>
    void CreateEmptyAt(bool leftEnd)
    {
        bool selectedDouble = gameScr.pNo1 == gameScr.pNo2;
        float gap = (no1 == no2 ? 0.5f : 1f) + (selectedDouble ? 0.5f : 1f);
        Vector3 emptyPos = transform.position;
        emptyPos.x = emptyPos.x + (leftEnd ? -gap : gap);
        GameObject empty = Instantiate(gameScr.emptyDomino, emptyPos, Quaternion.Euler(new Vector3(0, selectedDouble ? 90 : 0, 0))) as GameObject;
        EmptyDomino emptyScr = empty.GetComponent<EmptyDomino>();
        emptyScr.neighbour = this;
        emptyScr.leftEnd = leftEnd;
    }
}
