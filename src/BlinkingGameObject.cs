/*
 * Switches a referenced object on and off forever, each state lasting BlinkTime seconds, from a
 * coroutine started every time this component is enabled.
 */
using System.Collections;
using UnityEngine;
public class BlinkingGameObject: MonoBehaviour
{
    public GameObject _GameTitleObject;
    public float BlinkTime;

    void OnEnable()
    {
        StartCoroutine(Blink());
    }

    IEnumerator Blink()
    {
        while (true)
        {
            _GameTitleObject.SetActive(true);
            yield return new WaitForSeconds(BlinkTime);
            _GameTitleObject.SetActive(false);
            yield return new WaitForSeconds(BlinkTime);
        } 
    }
}
