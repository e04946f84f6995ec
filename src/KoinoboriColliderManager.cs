/*
 * Uses a roll made once in Awake to decide, on trigger entry, whether the player advances or drops
 * back a level. A pass stores the level's build index as the high score if it is higher, then
 * loads the win scene at index 6, or otherwise plays a video and loads the next index after four
 * seconds. A failure loads the game over scene at index 1, or otherwise plays the death video and
 * loads the previous index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KoinoboriColliderManager : MonoBehaviour
{
    int DeathPortal; 
    int ScenaActual; 
    public GameObject VideoPlayerKoi;
    public GameObject VideoPlayerDeath;
    public int TimeToStop;
    public GameObject KoiPlayer;
    private MeshRenderer RendererChapa;
    public GameObject _OtraChapa;

    void Awake()
    {
        // This gives 1 to 100, so 1 to 39 fail, a 39 percent chance; the roll stays fixed for the
        // scene, so entering the trigger again repeats the same outcome.
        DeathPortal = Random.Range(1,101);
        ScenaActual = SceneManager.GetActiveScene().buildIndex;
        RendererChapa  = GetComponent<MeshRenderer>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (DeathPortal < 40)
        {
            if (ScenaActual == 1)
            {
                SceneManager.LoadScene("GameOverScene");
            }
            else 
            {
                RendererChapa.enabled = false;
                _OtraChapa.SetActive(false);
                KoiPlayer.SetActive(false);
                VideoPlayerDeath.SetActive(true);
                // The video object is destroyed after TimeToStop seconds, on a timer separate from
                // the four-second wait before the scene load.
                Destroy(VideoPlayerDeath,TimeToStop);
                StartCoroutine(LoadPreviousScene());
            }
        }
        else if(DeathPortal>=40)
        {
            if (ScenaActual > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", ScenaActual);
            }
            if (ScenaActual == 6)
            {
                SceneManager.LoadScene("WinrarScene");
            }
            else 
            {
                RendererChapa.enabled = false;
                _OtraChapa.SetActive(false);
                KoiPlayer.SetActive(false);
                VideoPlayerKoi.SetActive(true); 
                Destroy(VideoPlayerKoi,TimeToStop);
                StartCoroutine(LoadNextScene());
            }   
        }
    }
        
    IEnumerator LoadNextScene()
    {
     yield return new WaitForSeconds(4f);
     KoiPlayer.SetActive(true);
     SceneManager.LoadScene(ScenaActual +1);
    }  

    IEnumerator LoadPreviousScene()
    {
     yield return new WaitForSeconds(4f);
     KoiPlayer.SetActive(true);
     SceneManager.LoadScene(ScenaActual -1);
    }

}
