/*
 * Runs a round of dominoes for one human seat and up to three CPU seats. It deals random tiles
 * from a 28-entry pool into per-seat lists of tile names, lays each hand out in a row, picks who
 * opens, and then passes turns around the table. Each move goes through CreatePossibleMoves, which
 * makes the "empty" placement targets, and then DestroySelection or PlayPass, which clear the
 * targets, refresh the open ends, test for the end of the game and then either pass the turn on or
 * reveal the CPU hands. Hands are linked to scene objects only by name through GameObject.Find.
 * Whenever the turn lands on a CPU seat, cpuScr.PlayCPUMove is called at once.
 */
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour
{
    public enum PlayerTurn
    {
        Player1,
        Player2,
        Player3,
        Player4
    }

    /// <summary>
    /// Found by scene object name in Start; these lookups must succeed before the round is dealt.
    /// </summary>
    private CPU cpuScr;
    private Setup setScr;
    private UIControl uiScr;

    /// <summary>
    /// playerNo is the number of seats in play. With 2 the seats are 1 and 4, with 3 they are 1, 2
    /// and 3, and with 4 all four are used. noPassed counts passes since the last placement, and
    /// TestDraw compares it with playerNo. noPlaced is read in CreateMoves to tell whether the
    /// board is still empty.
    /// </summary>
    public int playerNo = 0, dominoStartNo = 0, p1Score = 0, p2Score = 0, p3Score = 0, p4Score = 0, noPassed = 0, round = 0, noPlaced = 0;

    public GameObject dominoPrefab;

    public GameObject playerDomino, cpuDomino, emptyDomino, selected;

    public Texture[] dominoTexture;

    public Texture[] playTexture;

    /// <summary>
    /// pNo1 and pNo2 are compared in CreateMoves to orient the first target. All four values are
    /// reset to -1 after every placement or pass.
    /// </summary>
    public int aNo1 = 0, aNo2 = 0, pNo1 = -1, pNo2 = -1;

    /// <summary>
    /// Indexed in step with dominoTexture by GetNewFreeDomino, which returns 0 to 27. Each of these
    /// arrays therefore needs at least 28 entries, and the names must match the spawned tiles so
    /// that GameObject.Find can resolve them.
    /// </summary>
    public string[] allDominoes;

    /// <summary>
    /// True marks a pool index that has already been dealt. CountFreeDominoes counts the false
    /// entries to find how many tiles are left to draw.
    /// </summary>
    public bool[] usedDominoes;

    /// <summary>
    /// Tile names for seat 1. The list order is the left-to-right order used when RepositionRemove
    /// lays the row out again.
    /// </summary>
    public ArrayList playerD = new ArrayList();

    public ArrayList cpu2D = new ArrayList();

    public ArrayList cpu3D = new ArrayList();

    public ArrayList cpu4D = new ArrayList();

    /// <summary>
    /// Per-seat cursor for where the next dealt tile goes. Each CreatePlayerNDomino call moves it
    /// 1.4 units along its row axis, which is x for seats 1 and 4 and z for seats 2 and 3.
    /// </summary>
    private Vector3 p1sp = new Vector3();

    private Vector3 p2sp = new Vector3();

    private Vector3 p3sp = new Vector3();

    private Vector3 p4sp = new Vector3();

    /// <summary>
    /// Hand anchors. RoundSetup reads their positions only once, at deal time.
    /// </summary>
    public Transform P1DH, P2DH, P3DH, P4DH;

    public int freeDominoes = 0;

    public PlayerTurn playerTurn;

    public int toLeft = 0, toRight = 0;

    /// <summary>
    /// gameOver is set by TestWinner. It decides whether a move ends with ChangeTurn or with
    /// FlipDominoes.
    /// </summary>
    public bool showDrawButton = false, pause = false, gameOver = false;

    // Use this for initialization
    void Start()
    {
        // Setup supplies the seat count and hand size, so the round can only be dealt after these
        // lookups.
        cpuScr = GameObject.Find("CPU").GetComponent<CPU>();
        setScr = GameObject.Find("Setup").GetComponent<Setup>();
        uiScr = GameObject.Find("CanvasGame").GetComponent<UIControl>();
        playerNo = setScr.playerNo;
        dominoStartNo = setScr.dominoStartNo;
        RoundSetup(dominoStartNo);
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame, each placed tile recomputes its open numbers, so they follow the board even
        // between moves.
        GetANumbers();
    }

    void RoundSetup(int dno)
    {
        p1sp = P1DH.position;
        p2sp = P2DH.position;
        p3sp = P3DH.position;
        p4sp = P4DH.position;

        // Moves the start of the row back by half its length so the row is centred on the anchor.
        // For example, dno = 7 gives 6 × -1.4 / 2 = -4.2, and tiles then land at -4.2, -2.8, … up
        // to +4.2 from the anchor.
        float p1Xoffset = (dno - 1) * (-1.4f) / 2;
        p1sp.x = p1sp.x + p1Xoffset;

        float p2Yoffset = (dno - 1) * (-1.4f) / 2;
        p2sp.z = p2sp.z + p2Yoffset;

        float p3Yoffset = (dno - 1) * (-1.4f) / 2;
        p3sp.z = p3sp.z + p3Yoffset;

        float p4Xoffset = (dno - 1) * (-1.4f) / 2;
        p4sp.x = p4sp.x + p4Xoffset;

        // The position argument is a copy, but each create call also advances the p1sp field
        // itself, so the next loop pass reads the new cursor.
        for (int x = 0; x < dno; x++)
        {
            CreatePlayerDomino(p1sp);
        }

        // Seats 2 and 3 are dealt only with three or four players, and seat 4 only with two or
        // four. Seat 1 is always dealt.
        if (playerNo == 3 || playerNo == 4)
        {
            for (int x = 0; x < dno; x++)
            {
                CreatePlayer2Domino(p2sp);
            }
        }

        if (playerNo == 3 || playerNo == 4)
        {
            for (int x = 0; x < dno; x++)
            {
                CreatePlayer3Domino(p3sp);
            }
        }

        if (playerNo == 2 || playerNo == 4)
        {
            for (int x = 0; x < dno; x++)
            {
                CreatePlayer4Domino(p4sp);
            }
        }

        // Runs after dealing because the highest-double search reads every dealt hand.
        SelectFirstToPlay();
    }

    public void CreatePlayerDomino(Vector3 newPos)
    {
        // Seat 1 tiles are turned 270° about y. CPU tiles below are also rotated 180° about x,
        // which turns them over, and FlipDominoes turns them back when the game ends.
        GameObject domino = Instantiate(playerDomino, newPos, Quaternion.Euler(new Vector3(0, 270, 0))) as GameObject;
        // Takes an unused pool index and uses it for both the texture and the name, so the tile's
        // picture and the value read from its name agree.
        int aD = GetNewFreeDomino();
        domino.GetComponent<Renderer>().material.mainTexture = dominoTexture[aD];
        domino.GetComponent<Renderer>().material.color = new Color(0.6f, 0.6f, 0.6f);
        domino.GetComponent<PlayerDomino>().CreateNameAndNumbers(allDominoes[aD], false, 1);
        // The hand list stores the name, not the object. Later code finds the object again with
        // GameObject.Find.
        playerD.Add(allDominoes[aD]);
        p1sp.x = p1sp.x + 1.4f;
    }

    void CreatePlayer2Domino(Vector3 newPos)
    {
        GameObject domino = Instantiate(cpuDomino, newPos, Quaternion.Euler(new Vector3(180, 0, 0))) as GameObject;
        int aD = GetNewFreeDomino();
        domino.GetComponent<Renderer>().material.mainTexture = dominoTexture[aD];
        domino.GetComponent<Renderer>().material.color = new Color(0.6f, 0.6f, 0.6f);
        domino.GetComponent<PlayerDomino>().CreateNameAndNumbers(allDominoes[aD], true, 2);
        cpu2D.Add(allDominoes[aD]);
        p2sp.z = p2sp.z + 1.4f;
    }

    void CreatePlayer3Domino(Vector3 newPos)
    {
        GameObject domino = Instantiate(cpuDomino, newPos, Quaternion.Euler(new Vector3(180, 0, 0))) as GameObject;
        int aD = GetNewFreeDomino();
        domino.GetComponent<Renderer>().material.mainTexture = dominoTexture[aD];
        domino.GetComponent<Renderer>().material.color = new Color(0.6f, 0.6f, 0.6f);
        domino.GetComponent<PlayerDomino>().CreateNameAndNumbers(allDominoes[aD], true, 3);
        cpu3D.Add(allDominoes[aD]);
        p3sp.z = p3sp.z + 1.4f;
    }

    void CreatePlayer4Domino(Vector3 newPos)
    {
        GameObject domino = Instantiate(cpuDomino, newPos, Quaternion.Euler(new Vector3(180, 270, 0))) as GameObject;
        int aD = GetNewFreeDomino();
        domino.GetComponent<Renderer>().material.mainTexture = dominoTexture[aD];
        domino.GetComponent<Renderer>().material.color = new Color(0.6f, 0.6f, 0.6f);
        domino.GetComponent<PlayerDomino>().CreateNameAndNumbers(allDominoes[aD], true, 4);
        cpu4D.Add(allDominoes[aD]);
        p4sp.x = p4sp.x + 1.4f;
    }

    void SelectFirstToPlay()
    {
        // In "winner" mode the last round's winner opens. Values 0 and 1 both give seat 1, and any
        // value outside 0–4 leaves playerTurn as it was. Every other mode falls back to the
        // highest double.
        if (setScr.f2p == "winner")
        {
            int l = setScr.lastRoundWinner;

            switch (l)
            {
                case 0:
                    playerTurn = Game.PlayerTurn.Player1;
                    break;
                case 1:
                    playerTurn = Game.PlayerTurn.Player1;
                    break;
                case 2:
                    playerTurn = Game.PlayerTurn.Player2;
                    // A CPU opener plays at once. Seat 1 instead waits for input.
                    cpuScr.PlayCPUMove();
                    break;
                case 3:
                    playerTurn = Game.PlayerTurn.Player3;
                    cpuScr.PlayCPUMove();
                    break;
                case 4:
                    playerTurn = Game.PlayerTurn.Player4;
                    cpuScr.PlayCPUMove();
                    break;
            }
        }
        else
        {
            SelectWithHighestDouble();
        }
    }

    /// <summary>
    /// Scans the hands in seat order and keeps only a strictly higher double. For example, if seat
    /// 2 holds 5-5 (sum 10) and seat 4 holds 6-6 (sum 12), seat 4 opens. The search starts at 0, so
    /// double blank never counts. If no seat has a double above blank, pNo stays 1 and seat 1
    /// opens.
    /// </summary>
    void SelectWithHighestDouble()
    {
        int pNo = 1;
        int theHighestDouble = 0;
        for (int x = 0; x < playerD.Count; x++)
        {
            string setName = (string)playerD[x];
            int no1 = GameObject.Find(setName).GetComponent<PlayerDomino>().no1;
            int no2 = GameObject.Find(setName).GetComponent<PlayerDomino>().no2;

            if(no1 == no2)
            {
                int no = no1 + no2;
                if (no > theHighestDouble)
                {
                    theHighestDouble = no;
                    pNo = 1;
                }
            }
        }

        // Seats are skipped with the same playerNo rules used when dealing, so empty lists for
        // absent seats are never searched.
        if (playerNo == 3 || playerNo == 4)
        {
            for (int x = 0; x < cpu2D.Count; x++)
            {
                string setName = (string)cpu2D[x];
                int no1 = GameObject.Find(setName).GetComponent<PlayerDomino>().no1;
                int no2 = GameObject.Find(setName).GetComponent<PlayerDomino>().no2;

                if (no1 == no2)
                {
                    int no = no1 + no2;
                    if (no > theHighestDouble)
                    {
                        theHighestDouble = no;
                        pNo = 2;
                    }
                }
            }
        }

        if (playerNo == 3 || playerNo == 4)
        {
            for (int x = 0; x < cpu3D.Count; x++)
            {
                string setName = (string)cpu3D[x];
                int no1 = GameObject.Find(setName).GetComponent<PlayerDomino>().no1;
                int no2 = GameObject.Find(setName).GetComponent<PlayerDomino>().no2;

                if (no1 == no2)
                {
                    int no = no1 + no2;
                    if (no > theHighestDouble)
                    {
                        theHighestDouble = no;
                        pNo = 3;
                    }
                }
            }
        }

        if (playerNo == 2 || playerNo == 4)
        {
            for (int x = 0; x < cpu4D.Count; x++)
            {
                string setName = (string)cpu4D[x];
                int no1 = GameObject.Find(setName).GetComponent<PlayerDomino>().no1;
                int no2 = GameObject.Find(setName).GetComponent<PlayerDomino>().no2;

                if (no1 == no2)
                {
                    int no = no1 + no2;
                    if (no > theHighestDouble)
                    {
                        theHighestDouble = no;
                        pNo = 4;
                    }
                }
            }
        }

        switch (pNo)
        {
            case 1:
                playerTurn = Game.PlayerTurn.Player1;
                break;
            case 2:
                playerTurn = Game.PlayerTurn.Player2;
                cpuScr.PlayCPUMove();
                break;
            case 3:
                playerTurn = Game.PlayerTurn.Player3;
                cpuScr.PlayCPUMove();
                break;
            case 4:
                playerTurn = Game.PlayerTurn.Player4;
                cpuScr.PlayCPUMove();
                break;
        }
    }

    int GetNewFreeDomino()
    {
        // Random.Range with ints excludes the upper bound, so this picks an index from 0 to 27.
        int allD = Random.Range(0, 28);
        if (!usedDominoes[allD])
        {
            usedDominoes[allD] = true;
            return allD;
        }
        else
        {
            // Keeps retrying until it finds an unused index, so it returns only when at least one
            // tile in the pool is still undealt.
            allD = GetNewFreeDomino();
            return allD;
        }
    }

    public void CreatePossibleMoves()
    {
        // Old targets are removed before new ones are made, so targets from an earlier selection
        // never stay on the board.
        ClearMoves();
        CreateMoves();
    }

    void CreateMoves()
    {
        // With nothing placed yet there is one target at the origin. A double (pNo1 == pNo2) gets
        // a target turned 90° about y.
        if (noPlaced < 1)
        {
            if (pNo1 == pNo2)
            {
                Instantiate(emptyDomino, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 90, 0)));
            }
            else
            {
                Instantiate(emptyDomino, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
            }
        }
        else
        {
            // Once tiles are on the board, each placed tile tagged "domino" makes its own targets
            // through Domino.CreateEmpty.
            GameObject[] dominoes = GameObject.FindGameObjectsWithTag("domino");
            foreach (GameObject domino in dominoes)
            {
                domino.GetComponent<Domino>().CreateEmpty();
            }
        }
    }

    public void ClearMoves()
    {
        GameObject[] tempMoves = GameObject.FindGameObjectsWithTag("empty");
        if (tempMoves.Length > 0)
        {
            foreach (GameObject move in tempMoves)
            {
                // DestroyImmediate removes the objects right away instead of at the end of the
                // frame, so later tag searches in the same call no longer find them.
                DestroyImmediate(move);
            }
        }
    }

    /// <summary>
    /// Finishes a placement. The entry is removed from the hand by selected.name before that object
    /// is destroyed. The placement also resets the pass streak, and the row is laid out again while
    /// playerTurn still names the mover.
    /// </summary>
    public void DestroySelection()
    {
        RemoveFromBoard();
        DestroyImmediate(selected);
        pNo1 = -1;
        pNo2 = -1;
        aNo1 = -1;
        aNo2 = -1;
        noPassed = 0;
        ClearMoves();
        GetANumbers();
        RepositionRemove();
        // The end of the game is tested before the turn moves on. Once gameOver is set, the CPU
        // hands are turned face up instead of a next turn being given.
        TestWinner();
        if (!gameOver)
        {
            ChangeTurn();
        }else
        {
            FlipDominoes();
        }
    }

    /// <summary>
    /// A pass adds to noPassed. When every seat in play passes in a row, noPassed reaches playerNo
    /// and TestWinner treats the round as blocked. For example, three players give three straight
    /// passes.
    /// </summary>
    public void PlayPass()
    {
        pNo1 = -1;
        pNo2 = -1;
        aNo1 = -1;
        aNo2 = -1;
        noPassed = noPassed + 1;
        ClearMoves();
        GetANumbers();
        TestWinner();
        if (!gameOver)
        {
            ChangeTurn();
        }else
        {
            FlipDominoes();
        }
    }

    /// <summary>
    /// Removes the entry whose name matches the selected tile, from the list of the seat whose turn
    /// it is.
    /// </summary>
    void RemoveFromBoard()
    {
        string setName = selected.name;
        switch (playerTurn)
        {
            case Game.PlayerTurn.Player1:
                for (int x = 0; x < playerD.Count; x++)
                {
                    string arrayDomino = (string)playerD[x];
                    if(arrayDomino == setName)
                    {
                        playerD.RemoveAt(x);
                    }
                }
                break;
            case Game.PlayerTurn.Player2:
                for (int x = 0; x < cpu2D.Count; x++)
                {
                    string arrayDomino = (string)cpu2D[x];
                    if (arrayDomino == setName)
                    {
                        cpu2D.RemoveAt(x);
                    }
                }
                break;
            case Game.PlayerTurn.Player3:
                for (int x = 0; x < cpu3D.Count; x++)
                {
                    string arrayDomino = (string)cpu3D[x];
                    if (arrayDomino == setName)
                    {
                        cpu3D.RemoveAt(x);
                    }
                }
                break;
            case Game.PlayerTurn.Player4:
                for (int x = 0; x < cpu4D.Count; x++)
                {
                    string arrayDomino = (string)cpu4D[x];
                    if (arrayDomino == setName)
                    {
                        cpu4D.RemoveAt(x);
                    }
                }
                break;
        }
    }

    public void GetANumbers()
    {
        GameObject[] mainDominoes = GameObject.FindGameObjectsWithTag("domino");
        foreach (GameObject mDomino in mainDominoes)
        {
            // Each placed tile recomputes its open numbers from the current board.
            mDomino.GetComponent<Domino>().GetFreeNumbers();
        }
    }

    /// <summary>
    /// Seat numbers are not seating order. With four players, "cw" runs 1→2→4→3→1 and any other
    /// direction runs 1→3→4→2→1. Three players use 1→2→3 or 1→3→2, and two players alternate
    /// between 1 and 4. With one player, seat 1 keeps the turn. Whenever a CPU seat gets the turn,
    /// it moves immediately.
    /// </summary>
    public void ChangeTurn()
    {
        switch (playerTurn)
        {
            case Game.PlayerTurn.Player1:
                switch (playerNo)
                {
                    case 1:
                        break;
                    case 2:
                        playerTurn = Game.PlayerTurn.Player4;
                        cpuScr.PlayCPUMove();
                        break;
                    case 3:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player2;
                            cpuScr.PlayCPUMove();
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player3;
                            cpuScr.PlayCPUMove();
                        }
                        break;
                    case 4:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player2;
                            cpuScr.PlayCPUMove();
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player3;
                            cpuScr.PlayCPUMove();
                        }
                        break;
                }
                break;
            case Game.PlayerTurn.Player2:
                switch (playerNo)
                {
                    case 3:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player3;
                            cpuScr.PlayCPUMove();
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player1;
                        }
                        break;
                    case 4:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player4;
                            cpuScr.PlayCPUMove();
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player1;
                        }
                        break;
                }
                break;
            case Game.PlayerTurn.Player3:
                switch (playerNo)
                {
                    case 3:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player1;
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player2;
                            cpuScr.PlayCPUMove();
                        }
                        break;
                    case 4:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player1;
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player4;
                            cpuScr.PlayCPUMove();
                        }
                        break;
                }
                break;
            case Game.PlayerTurn.Player4:
                switch (playerNo)
                {
                    case 2:
                        playerTurn = Game.PlayerTurn.Player1;
                        break;
                    case 3:
                        playerTurn = Game.PlayerTurn.Player3;
                        cpuScr.PlayCPUMove();
                        break;
                    case 4:
                        if (setScr.direction == "cw")
                        {
                            playerTurn = Game.PlayerTurn.Player3;
                            cpuScr.PlayCPUMove();
                        }
                        else
                        {
                            playerTurn = Game.PlayerTurn.Player2;
                            cpuScr.PlayCPUMove();
                        }
                        break;
                }
                break;
        }
    }

    public void RepositionAdd()
    {
        // The pool is counted before any tile is created, so this value means tiles left before
        // the draw.
        int freeDoms = CountFreeDominoes();
        switch (playerTurn)
        {
            case Game.PlayerTurn.Player1:
                // Seat 1 draws here without checking the pool count or the game type.
                CreatePlayerDomino(p1sp);
                RepositionRemove();
                break;
            case Game.PlayerTurn.Player2:
                // A CPU seat draws only in "draw" games with tiles still in the pool, and then
                // tries its move again. Otherwise it passes.
                if(freeDoms > 0 && setScr.gameType == "draw")
                {
                    CreatePlayer2Domino(p2sp);
                    RepositionRemove();
                    cpuScr.PlayCPUMove();
                }else
                {
                    cpuScr.PassMove();
                }
                break;
            case Game.PlayerTurn.Player3:
                if (freeDoms > 0 && setScr.gameType == "draw")
                {
                    CreatePlayer3Domino(p3sp);
                    RepositionRemove();
                    cpuScr.PlayCPUMove();
                }else
                {
                    cpuScr.PassMove();
                }
                break;
            case Game.PlayerTurn.Player4:
                if (freeDoms > 0 && setScr.gameType == "draw")
                {
                    CreatePlayer4Domino(p4sp);
                    RepositionRemove();
                    cpuScr.PlayCPUMove();
                }else
                {
                    cpuScr.PassMove();
                }
                break;
        }
    }

    /// <summary>
    /// Lays the mover's row out again around 0 on its axis. Unlike RoundSetup, this does not add
    /// the anchor offset. For example, 3 tiles give an offset of -1.4 and positions -1.4, 0 and
    /// 1.4, and the cursor is left at 2.8, ready for the next draw. One tile is placed at 0 without
    /// moving the cursor, and an empty hand is left alone.
    /// </summary>
    public void RepositionRemove()
    {
        switch (playerTurn)
        {
            case Game.PlayerTurn.Player1:
                int noPMain = playerD.Count;
                if (noPMain > 1)
                {
                    float p1Xoffset = (noPMain - 1) * (-1.4f) / 2;
                    // This replaces the cursor's x rather than adding to it, so each layout starts
                    // from the computed centre offset.
                    p1sp.x = p1Xoffset;
                    for (int x = 0; x < noPMain; x++)
                    {
                        Vector3 nv3 = p1sp;
                        string setName = (string)playerD[x];
                        GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                        p1sp.x = p1sp.x + 1.4f;
                    }
                }
                else if (noPMain == 1)
                {
                    Vector3 nv3 = p1sp;
                    nv3.x = 0;
                    string setName = (string)playerD[0];
                    GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                }
                break;
            case Game.PlayerTurn.Player2:
                int mP = cpu2D.Count;
                if (mP > 1)
                {
                    float p2Yoffset = (mP - 1) * (-1.4f) / 2;
                    p2sp.z = p2Yoffset;
                    for (int x = 0; x < mP; x++)
                    {
                        Vector3 nv3 = p2sp;
                        string setName = (string)cpu2D[x];
                        GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                        p2sp.z = p2sp.z + 1.4f;
                    }
                }
                else if (mP == 1)
                {
                    Vector3 nv3 = p2sp;
                    nv3.z = 0;
                    string setName = (string)cpu2D[0];
                    GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                }
                break;
            case Game.PlayerTurn.Player3:
                int m2P = cpu3D.Count;
                if (m2P > 1)
                {
                    float p3Yoffset = (m2P - 1) * (-1.4f) / 2;
                    p3sp.z = p3Yoffset;
                    for (int x = 0; x < m2P; x++)
                    {
                        Vector3 nv3 = p3sp;
                        string setName = (string)cpu3D[x];
                        GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                        p3sp.z = p3sp.z + 1.4f;
                    }
                }
                else if (m2P == 1)
                {
                    Vector3 nv3 = p3sp;
                    nv3.z = 0;
                    string setName = (string)cpu3D[0];
                    GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                }
                break;
            case Game.PlayerTurn.Player4:
                int mp4 = cpu4D.Count;
                if (mp4 > 1)
                {
                    float p4Xoffset = (mp4 - 1) * (-1.4f) / 2;
                    p4sp.x = p4Xoffset;
                    for (int x = 0; x < mp4; x++)
                    {
                        Vector3 nv3 = p4sp;
                        string setName = (string)cpu4D[x];
                        GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                        p4sp.x = p4sp.x + 1.4f;
                    }
                }
                else if(mp4 == 1)
                {
                    Vector3 nv3 = p4sp;
                    nv3.x = 0;
                    string setName = (string)cpu4D[0];
                    GameObject.Find(setName).GetComponent<PlayerDomino>().MoveToPosition(nv3);
                }
                break;
        }
    }


    /// <summary>
    /// A blocked round (every seat passed) is scored before the empty-hand check. Both paths total
    /// each hand's pips and report the winner to the score panel, with 0 in place of an absent
    /// seat.
    /// </summary>
    void TestWinner()
    {
        bool draw = TestDraw();

        if (draw)
        {
            gameOver = true;
            int hScore1 = GetPlayerHandScore(playerD);
            int hScore2 = GetPlayerHandScore(cpu2D);
            int hScore3 = GetPlayerHandScore(cpu3D);
            int hScore4 = GetPlayerHandScore(cpu4D);

            int pScored = 0;

            // In a blocked round the lowest hand total strictly wins. With two players a tie goes
            // to the CPU, reported as 2, which is seat 4's column on the panel. With three or four
            // players a tie for lowest goes to seat 1. For example, totals 8, 8, 12 and 15 give
            // seat 1.
            switch (playerNo)
            {
                case 2:
                    // Seats that are not in play have empty lists and score 0, so each case
                    // compares only the seats that were dealt.
                    if(hScore1 < hScore4)
                    {
                        pScored = 1;
                    }
                    else
                    {
                        pScored = 2;
                    }
                    uiScr.ShowScoresPanel(pScored, hScore1, hScore4, 0, 0);
                    break;
                case 3:
                    if (hScore1 < hScore2 && hScore1 < hScore3)
                    {
                        pScored = 1;
                    }
                    else if (hScore2 < hScore1 && hScore2 < hScore3)
                    {
                        pScored = 2;
                    }
                    else if (hScore3 < hScore1 && hScore3 < hScore2)
                    {
                        pScored = 3;
                    }
                    else
                    {
                        pScored = 1;
                    }
                    uiScr.ShowScoresPanel(pScored, hScore1, hScore2, hScore3, 0);
                    break;
                case 4:
                    if (hScore4 < hScore1 && hScore4 < hScore2 && hScore4 < hScore3)
                    {
                        pScored = 4;
                    }
                    else if (hScore3 < hScore1 && hScore3 < hScore2 && hScore3 < hScore4)
                    {
                        pScored = 3;
                    }
                    else if (hScore2 < hScore1 && hScore2 < hScore3 && hScore2 < hScore4)
                    {
                        pScored = 2;
                    }
                    else if (hScore1 < hScore2 && hScore1 < hScore3 && hScore1 < hScore4)
                    {
                        pScored = 1;
                    }
                    else
                    {
                        pScored = 1;
                    }
                    uiScr.ShowScoresPanel(pScored, hScore1, hScore2, hScore3, hScore4);
                    break;
            }
        }
        else
        {
            // Returns the number of the seat whose hand is empty, or 0 if no hand is empty. In the
            // two-player case it returns panel column 2 for seat 4.
            int gameWon = TestNoDominoesLeft();

            if (gameWon > 0)
            {
                gameOver = true;
                int hScore1 = GetPlayerHandScore(playerD);
                int hScore2 = GetPlayerHandScore(cpu2D);
                int hScore3 = GetPlayerHandScore(cpu3D);
                int hScore4 = GetPlayerHandScore(cpu4D);

                switch (playerNo)
                {
                    case 2:
                        uiScr.ShowScoresPanel(gameWon, hScore1, hScore4, 0, 0);
                        break;
                    case 3:
                        uiScr.ShowScoresPanel(gameWon, hScore1, hScore2, hScore3, 0);
                        break;
                    case 4:
                        uiScr.ShowScoresPanel(gameWon, hScore1, hScore2, hScore3, hScore4);
                        break;
                }
            }
        }
    }

    bool TestDraw()
    {
        bool rBool = false;
        // True only when the pass count equals the seat count, and any placement resets the count.
        if (noPassed == playerNo)
        {
            rBool = true;
        }
        return rBool;
    }

    int TestNoDominoesLeft()
    {
        int rInt = 0;
        switch (playerNo)
        {
            // Later checks overwrite earlier ones, so if more than one listed hand is empty, the
            // last one checked is reported.
            case 2:
                if (playerD.Count == 0)
                {
                    rInt = 1;
                }
                if (cpu4D.Count == 0)
                {
                    rInt = 2;
                }
                break;
            case 3:
                if (playerD.Count == 0)
                {
                    rInt = 1;
                }
                if (cpu2D.Count == 0)
                {
                    rInt = 2;
                }
                if (cpu3D.Count == 0)
                {
                    rInt = 3;
                }
                break;
            case 4:
                if (playerD.Count == 0)
                {
                    rInt = 1;
                }
                if (cpu2D.Count == 0)
                {
                    rInt = 2;
                }
                if (cpu3D.Count == 0)
                {
                    rInt = 3;
                }
                if (cpu4D.Count == 0)
                {
                    rInt = 4;
                }
                break;
        }

        return rInt;
    }

    /// <summary>
    /// Turns each CPU tile that is still held by 180° about its local z axis, which shows its face
    /// when the game ends.
    /// </summary>
    void FlipDominoes()
    {
        if (cpu2D.Count > 0)
        {
            for (int x = 0; x < cpu2D.Count; x++)
            {
                string setName = (string)cpu2D[x];
                GameObject.Find(setName).transform.Rotate(0, 0, 180, Space.Self);
            }
        }

        if (cpu3D.Count > 0)
        {
            for (int x = 0; x < cpu3D.Count; x++)
            {
                string setName = (string)cpu3D[x];
                GameObject.Find(setName).transform.Rotate(0, 0, 180, Space.Self);
            }
        }

        if (cpu4D.Count > 0)
        {
            for (int x = 0; x < cpu4D.Count; x++)
            {
                string setName = (string)cpu4D[x];
                GameObject.Find(setName).transform.Rotate(0, 0, 180, Space.Self);
            }
        }
    }

    /// <summary>
    /// Reads the first two characters of each name as single digits and adds them up. For example,
    /// a name starting "46" adds 10, and an empty list gives 0. int.Parse throws if either
    /// character is not a digit.
    /// </summary>
    int GetPlayerHandScore(ArrayList al)
    {
        int rInt = 0;
        if (al.Count > 0)
        {
            for (int x = 0; x < al.Count; x++)
            {
                string name = (string)al[x];
                string noString;
                char c = name[0];
                noString = c.ToString();
                rInt = rInt + int.Parse(noString);
                noString = (name[1]).ToString();
                rInt = rInt + int.Parse(noString);
            }
        }
        return rInt;
    }

    /// <summary>
    /// Returns how many pool indices are still undealt. RepositionAdd uses it to decide whether a
    /// CPU seat can draw.
    /// </summary>
    public int CountFreeDominoes()
    {
        int rInt = 0;
        foreach(bool b in usedDominoes)
        {
            if (!b)
            {
                rInt++;
            }
        }
        return rInt;
    }
}
