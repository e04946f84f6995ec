/*
 * Reads the saved high score from PlayerPrefs at start and activates that many of the six assigned
 * objects, counting from the first, to show progress.
 */
using UnityEngine;

public class HighScoreManager: MonoBehaviour
{
    public GameObject KononoboriOne;
    public GameObject KononoboriTwo;
    public GameObject KononoboriThree;
    public GameObject KononoboriFour;
    public GameObject KononoboriFive;
    public GameObject KononoboriSix;
    /// <summary>
    /// The switch handles 1 to 6, which are the build indices the collider manager stores when a
    /// level is passed.
    /// </summary>
    int HighScore;

    void Start()
    {
        // If the key has never been saved, GetInt returns 0, which falls to the default branch and
        // activates nothing.
        HighScore = PlayerPrefs.GetInt("HighScore");
        MostrarKoinoboris();
        Debug.Log("HighScore");
    }

     void MostrarKoinoboris()
    {
        // Each case activates objects one through N without fall-through, so a score of 3 turns on
        // the first three, and unlisted objects keep the active state they had in the scene.
        switch (HighScore)
        {
            case 6:
                KononoboriOne.SetActive(true);
                KononoboriTwo.SetActive(true);
                KononoboriThree.SetActive(true);
                KononoboriFour.SetActive(true);
                KononoboriFive.SetActive(true);
                KononoboriSix.SetActive(true);
                break;
            case 5:
                KononoboriOne.SetActive(true);
                KononoboriTwo.SetActive(true);
                KononoboriThree.SetActive(true);
                KononoboriFour.SetActive(true);
                KononoboriFive.SetActive(true);
                break;
            case 4:
                KononoboriOne.SetActive(true);
                KononoboriTwo.SetActive(true);
                KononoboriThree.SetActive(true);
                KononoboriFour.SetActive(true);
                break;
            case 3:
                KononoboriOne.SetActive(true);
                KononoboriTwo.SetActive(true);
                KononoboriThree.SetActive(true);
                break;
             case 2:
                KononoboriOne.SetActive(true);
                KononoboriTwo.SetActive(true);
                break;
            case 1:
                KononoboriOne.SetActive(true);
                break;
            default:
                // This branch is also reached for 0, for negative values, and for anything above
                // 6.
                print("Incorrect HighScore");
                break;
        }
    }
}
