/*
 * Loads build index 1 on any frame where a key or mouse button is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class HowToSceneOne: MonoBehaviour
{
    void Update()
    {
        if(Input.anyKey)
       {
            SceneManager.LoadScene(1);
       }
    }
}
