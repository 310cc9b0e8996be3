/*
 * After a delay, reveals the text one character at a time, showing commas as line breaks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Typer : MonoBehaviour
{

    public Text textComp;
    public string jellySpeechBubbleText = "Hello";
    
    public float startDelay = 2f;
    public float typeDelay = 0.01f;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("TypeIn");
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator TypeIn()
    {
        yield return new WaitForSeconds(startDelay);

        // Using <= lets the last step show the whole string, starting from an empty one at i = 0.
        for (int i = 0; i <= jellySpeechBubbleText.Length; ++i)
        {
            textComp.text = jellySpeechBubbleText.Substring(0, i).Replace(",", "\n");
            yield return new WaitForSeconds(typeDelay);
        }
    }

}
