using UnityEngine;

public class Flag1spawn : MonoBehaviour
{
     public GameObject player1;

    private GameObject player1Clone;

    private int i;
    // Start is called before the first frame update
    void Start()
    {
        player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        // i allows only one respawn, so this flag gives player 2 three points once per scene at
        // most.
        if (player1Clone == null && i < 1)
        {
            ScoreScript2.scoreValue += 3;
            player1Clone = Instantiate(player1, transform.position, Quaternion.identity);
            i++;
        }
    }
}
