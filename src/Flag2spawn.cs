using UnityEngine;

public class Flag2spawn : MonoBehaviour
{
     public GameObject player1;

    private GameObject flagClone;

    private int respawnCount;
    // Start is called before the first frame update
    void Start()
    {
        flagClone = Instantiate(player1, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        // respawnCount allows only one respawn, so this flag gives player 1 three points once per
        // scene at most.
        if (flagClone == null && respawnCount < 1)
        {
            ScoreScript1.scoreValue += 3;
            flagClone = Instantiate(player1, transform.position, Quaternion.identity);
            respawnCount++;
        }
    }
}
