/*
 * Keeps one player-two ship alive at this spawner's position.
 */
using UnityEngine;

public class Player2Spawn : MonoBehaviour
{
    public GameObject player2;
    public GameObject player2Clone;
    void Start()
    {
        player2Clone = Instantiate(player2, transform.position, Quaternion.identity);
    }

    void Update()
    {
        // Destroyed objects equal null, so each loss scores player one a point and respawns the
        // ship at once.
        if (player2Clone == null)
        {
            ScoreScript1.scoreValue += 1;
            player2Clone = Instantiate(player2, transform.position, Quaternion.identity);
        }
    }
}
