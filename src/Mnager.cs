/*
 * Loops the player through one room: crossing either edge teleports both player objects back,
 * advances or resets the stage by whether the last room held an anomaly, and Replacement rolls the
 * next room; stage 9 past x 22 ends the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mnager : MonoBehaviour
{
    [SerializeField] private GameObject[] playerObje;

    [SerializeField] private SpriteRenderer[] poster;

    [SerializeField] private SpriteRenderer defalutStage;

    [SerializeField] private Sprite[] no_stage;

    private int rand;

    private int stage;

    private bool isAnomaly;

    void Start()
    {
        // Overwrites any assigned renderer with this object's own, which Replacement needs before
        // its first call.
        defalutStage = GetComponent<SpriteRenderer>();

        Application.targetFrameRate = 60;

        Replacement();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (playerObje[0].transform.position.x > 2.9f && stage < 9)
        {
            // Shifting both objects by the same amount keeps their spacing; x 3.0 becomes -37.5.
            playerObje[0].transform.Translate(-40.5f, 0, 0);
            playerObje[1].transform.Translate(-40.5f, 0, 0);

            if (!isAnomaly && stage < 10)
            {
                stage++;

            }else if (isAnomaly)
            {
                stage = 0;
            }
              Replacement();
        }

        // Leaving left counts only when the room had an anomaly; otherwise progress resets to 0.
        if (playerObje[0].transform.position.x < -45.33f)
        {
            playerObje[0].transform.Translate(44.8f, 0, 0);
            playerObje[1].transform.Translate(44.8f, 0, 0);
            if (isAnomaly && stage < 9)
            {
                stage++;

            }
            else if (!isAnomaly)
            {
                stage = 0;
            }
            Replacement();
        }

        if(stage == 9 && playerObje[0].transform.position.x > 22f)
        {
            SceneManager.LoadScene("EndScene");
        }
    }

    void Replacement()
    {
        if(Random.Range(0,2) == 0)
        {
            isAnomaly = true; 

            
        }
        else
        {
            isAnomaly = false;
        }

        // Clears the previous anomaly's flip before rolling; rand starts at 0, so poster must not
        // be empty.
        poster[rand].flipY = false;

        if (isAnomaly)
        {
            rand = Random.Range(0, poster.Length);
            poster[rand].flipY = true;
        }

        if (stage < 10)
        {
            // no_stage needs one sprite for each stage from 0 to 9.
            defalutStage.sprite = no_stage[stage];
        }
    }
}
