using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuToHowTo: MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.anyKey)
       {
            // Loads build index 8 while any key or mouse button is held.
            SceneManager.LoadScene(8);
       }
    }
}
