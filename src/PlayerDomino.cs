using UnityEngine;

public class PlayerDomino : MonoBehaviour
{
    public int no1 = 0, no2 = 0;

    private bool cpu = false;

    private Game gameScr;

    void Awake()
    {
        gameScr = GameObject.Find("Game").GetComponent<Game>();
    }

    /// <summary>
    /// The name, two digits such as "36", is also the key that Game finds the tile by, and its
    /// digits are the tile's numbers.
    /// </summary>
    public void CreateNameAndNumbers(string name, bool cpu, int player)
    {
        gameObject.name = name;
        no1 = int.Parse(name[0].ToString());
        no2 = int.Parse(name[1].ToString());
        this.cpu = cpu;
    }

    public void MoveToPosition(Vector3 newPos)
    {
        transform.position = newPos;
    }

    /// <summary>
    /// Selects the tile and shows a marker at every open end it fits. Only seat 1's own tiles
    /// answer, on seat 1's turn, while the round goes on.
    /// </summary>
    void OnMouseDown()
    {
        if (!cpu && gameScr.playerTurn == Game.PlayerTurn.Player1 && !gameScr.gameOver)
        {
            gameScr.selected = gameObject;
            gameScr.pNo1 = no1;
            gameScr.pNo2 = no2;
            gameScr.CreatePossibleMoves();
        }
    }
}
