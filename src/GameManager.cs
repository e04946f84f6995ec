/*
 * Hides the cursor every frame, quits the application while Escape is held, and exposes
 * ChangeScene to load a scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager: MonoBehaviour
{
    void Update()
    {
        Cursor.visible = false;
        AplicationQuit();
    }

    void AplicationQuit()
   {
        if(Input.GetKey("escape"))
        {
             Application.Quit();
        }
    }

    public void ChangeScene (string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
