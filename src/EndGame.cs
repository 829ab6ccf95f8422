using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
    public GameObject GameOverPanel;
    private Text GameOverText;

    // Start is called before the first frame update
    void Start()
    {
        // includeInactive is true so the Text is still found while the panel is hidden.
        GameOverText = GameOverPanel.GetComponentInChildren<Text>(true);
        GameOverPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(ScoreScript1.scoreValue > 20) 
        {
            GameOverPanel.SetActive(true);
            GameOverText.text = "Player 1 Wins!";
        }
        // Both checks run every frame; if both scores pass 20, this one runs last and its text
        // wins.
        if (ScoreScript2.scoreValue > 20)
        {
            GameOverPanel.SetActive(true);
            GameOverText.text = "Player 2 Wins!";
        }
    }
}
