using UnityEngine;

public class Setup : MonoBehaviour
{
    // The main menu's choices, with its defaults: two players of seven tiles each, the highest
    // double starts ("winner": the last round's winner does), clockwise ("acw" the other way) and
    // drawing allowed ("block": no drawing). The object outlives the game scene, so the winner of
    // one round is still here for the next.
    public int playerNo = 2, dominoStartNo = 7, lastRoundWinner = 0;

    public string f2p = "double", direction = "cw", gameType = "draw";
}
