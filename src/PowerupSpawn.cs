using UnityEngine;

public class PowerupSpawn : MonoBehaviour
{
    public GameObject player1;

    private GameObject powerupClone;

    private int spawnCount;

    void Update()
    {
        // Both checks share spawnCount, so only one powerup spawns per scene, for whichever player
        // passes 10 first.
        if (ScoreScript1.scoreValue > 10 && spawnCount < 1)
        {
            powerupClone = Instantiate(player1, transform.position, Quaternion.identity);
            spawnCount++;
        }

        if (ScoreScript2.scoreValue > 10 && spawnCount < 1)
        {
            powerupClone = Instantiate(player1, transform.position, Quaternion.identity);
            spawnCount++;
        }
    }
}
