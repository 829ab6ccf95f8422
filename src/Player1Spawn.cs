/*
 * Keeps one player-one ship alive at this spawner's position.
 */
using UnityEngine;

public class Player1Spawn : MonoBehaviour
{
    public GameObject player1;
    public GameObject player1Clone;

    void Start()
    {
        player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
    }

    void Update()
    {
        // Destroyed Unity objects compare equal to null, so each loss scores one point for player
        // two and respawns the ship at once.
        if (player1Clone == null)
        {
            ScoreScript2.scoreValue += 1;
            player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
        }
    }
}
