/*
 * Reloads build index 1 when Space is pressed, detected only on the frame the key goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameOverRetry: MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene(1);
        }
    }
}
