using UnityEngine;

public class PowerupSpawn : MonoBehaviour
{
    public GameObject player1;

    private GameObject player1Clone;

    private int i;

    void Update()
    {
        // Both checks share i, so only one powerup spawns per scene, for whichever player passes
        // 10 first.
        if (ScoreScript1.scoreValue > 10 && i < 1)
        {
            player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
            i++;
        }

        if (ScoreScript2.scoreValue > 10 && i < 1)
        {
            player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
            i++;
        }
    }
}
