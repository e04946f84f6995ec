using UnityEngine;
using UnityEngine.SceneManagement;

public class AnyKeyMainMenu: MonoBehaviour
{
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
       // Any key or mouse button held down loads the main menu by name.
       if(Input.anyKey)
       {
            SceneManager.LoadScene("MainMenu");
       }
    }
}
