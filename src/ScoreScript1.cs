using UnityEngine;
using UnityEngine.UI;

public class ScoreScript1 : MonoBehaviour
{
    /// <summary>
    /// The score is static, so any script can add to it and it keeps its value while the domain
    /// lives.
    /// </summary>
    public static int scoreValue = 0;
    Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rebuilt every frame, so score changes from any script show on the next
        // frame.
        score.text = "Player 1: " + scoreValue;
    }
}
