/*
 * Hides and shows this object's SpriteRenderer in an endless loop of BlinkTime seconds per state,
 * using the renderer that Awake caches before OnEnable starts the coroutine.
 */
using System.Collections;
using UnityEngine;

public class BlinkingSpriteRenderer: MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    public float BlinkTime;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    void OnEnable()
    {
        StartCoroutine(Blink());
    }

    IEnumerator Blink()
    {
        while (true)
       {
            // Each cycle starts hidden, so the first BlinkTime seconds show nothing.
            spriteRenderer.enabled = false;
            yield return new WaitForSeconds(BlinkTime);
            spriteRenderer.enabled = true;
            yield return new WaitForSeconds(BlinkTime);
            } 
    }

}
