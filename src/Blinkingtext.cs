/*
 * Makes a UI Text blink by swapping its text between the value captured in Awake and an empty
 * string every BlinkTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Text))]
public class Blinkingtext:MonoBehaviour
{
    string textToBlink; //Contiene el valor del texto del componente Text
    Text textComponent;
    public float BlinkTime;


    void Awake()
    {
        textComponent = GetComponent<Text>();
        // This is read once, so any text that other code sets later is overwritten with this value
        // on the next cycle.
        textToBlink = textComponent.text;
    }

    void OnEnable()
    {
        StartCoroutine(Blink());
    }

    IEnumerator Blink()
    {
        while(true)
            {
                textComponent.text = textToBlink;
                yield return new WaitForSeconds(BlinkTime);
                textComponent.text = string.Empty;
                yield return new WaitForSeconds(BlinkTime);
            }

    }


    
}
