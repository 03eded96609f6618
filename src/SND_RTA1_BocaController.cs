/*
 * Animates a talking mouth on a UI Image. hablar starts a coroutine that shows one of five random
 * mouth sprites, waits time seconds and calls hablar again, so the loop continues until hablando
 * turns false. callar clears the flag and shows the closed mouth.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SND_RTA1_BocaController : MonoBehaviour
{
    public bool hablando;
    public Sprite bocaCerrada;
    public Sprite boca0;
    public Sprite boca1;
    public Sprite boca2;
    public Sprite boca3;
    public Sprite boca4;
    public float time = 0.0012f;

    public void hablar()
    {
        if (hablando)
            StartCoroutine(cambiarboca());
    }

    public void callar()
    {
        hablando = false;
        GetComponent<Image>().sprite = bocaCerrada;
    }

    public IEnumerator cambiarboca()
    {
        // The int overload excludes the upper bound, so the result is 0 to 4 and every case can be
        // reached.
        switch (Random.RandomRange(0, 5))
        {
            case 0:
                GetComponent<Image>().sprite = boca0;
                break;
            case 1:
                GetComponent<Image>().sprite = boca1;
                break;
            case 2:
                GetComponent<Image>().sprite = boca2;
                break;
            case 3:
                GetComponent<Image>().sprite = boca3;
                break;
            case 4:
                GetComponent<Image>().sprite = boca4;
                break;
        }

        yield return new WaitForSeconds(time);
        hablar();
    }

    // Update is called once per frame

    void Update()
    {

    }
}
