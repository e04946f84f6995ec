/*
 * Switches two Text components together between this object's original text and "De Nuevo",
 * changing every BlinkTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChangingTextFinale: MonoBehaviour
{
    string textToBlink; //Contiene el valor del texto del componente Text
    Text textComponent;
    public float BlinkTime;
    /// <summary>
    /// This is assigned in the inspector and mirrors this object's own Text, receiving the same
    /// string at each step, including the text captured in Awake.
    /// </summary>
    public Text textComponentWhite;

    void Awake()
    {
        textComponent = GetComponent<Text>();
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
                textComponentWhite.text = textToBlink;
                textComponent.text = textToBlink;
                yield return new WaitForSeconds(BlinkTime);
                textComponentWhite.text = "De Nuevo";
                textComponent.text = "De Nuevo";
                yield return new WaitForSeconds(BlinkTime);
            }

    }
}
