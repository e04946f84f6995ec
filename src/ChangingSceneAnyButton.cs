/*
 * Loads build index 1 on any frame where a key or mouse button is held; the index is set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChangingSceneAnyButton: MonoBehaviour
{
    int SceneNumber;

    void Awake()
    {
        SceneNumber = 1;
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.anyKey)
        {
        SceneManager.LoadScene(SceneNumber);
        }
    }
}
