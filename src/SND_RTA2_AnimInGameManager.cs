/*
 * Plays six lines of dialogue one word at a time in a speech bubble, then loads the SND_RTA2_Menu
 * scene. Start splits each S_Text string on spaces into its word array and starts TextAnimation.
 * It also hides the loading canvas after 3 s. TextAnimation reads ActTextNum to pick the line,
 * types it, holds it and moves on. NextText and StopText restart that coroutine to skip a line or
 * resume after a pause. Update picks a smaller font while the camera viewport is offset to the
 * right.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class SND_RTA2_AnimInGameManager : MonoBehaviour
{
    ChangeScene ChangeScene;
    Camera cam;
    
    public GameObject G_Loadcanvas;
    /// <summary>
    /// Each string here is cut at single spaces into the matching TextN array, so two spaces in a
    /// row give an empty word.
    /// </summary>
    public string S_Text1, S_Text2, S_Text3, S_Text4, S_Text5, S_Text6;
    
    public string[] Text1;
    public string[] Text2;
    public string[] Text3;
    public string[] Text4;
    public string[] Text5;
    public string[] Text6;
    
    /// <summary>
    /// Index of the line being played: 0–5 are the six lines, 6 loads the menu, and 7 ends the
    /// coroutine.
    /// </summary>
    public int ActTextNum;
    public int LastText;
    
    public TMP_Text T_Texto;
    public TMP_Text T_Texo_02;
    public GameObject GloboText;


    /// <summary>
    /// Seconds between words. The hold after a line is also based on this value, so it sets the
    /// pace of the whole scene.
    /// </summary>
    public float TimeForWords;
    public float PrevTimeForWords;

    public bool Pause;

    /// <summary>
    /// Seconds added to the hold after each finished line.
    /// </summary>
    public float ExtraTime;

    Coroutine TextAnim;
    
    void Start()
    {
        cam = GameObject.Find("MAS_Camera").GetComponent<Camera>();
        ChangeScene = GetComponent<ChangeScene>();

        Invoke("UnloadCanvas", 3f);

        TextAnim = StartCoroutine(TextAnimation());
        
        Text1 = S_Text1.Split(' ');
        Text2 = S_Text2.Split(' ');
        Text3 = S_Text3.Split(' ');
        Text4 = S_Text4.Split(' ');
        Text5 = S_Text5.Split(' ');
        Text6 = S_Text6.Split(' ');
    }

    /// <summary>
    /// Each pass plays the line at ActTextNum: it clears the text, appends one word per
    /// TimeForWords, holds the line, then advances. Example: 4 words, TimeForWords 0.3 and
    /// ExtraTime 1 take 1.2 s to type and are held for 0.3·4+1 = 2.2 s.
    /// </summary>
    IEnumerator TextAnimation()
    {
        while (ActTextNum <= 6)
        {
            if (ActTextNum <= 6)
            {
                switch (ActTextNum)
                {
                    case 0:
                        yield return new WaitForSeconds(3.5f);
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(1f, 1f, 1f);
                        for (int i = 0; i < Text1.Length; i++)
                        {
                            T_Texto.text += Text1[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                    yield return new WaitForSeconds(TimeForWords * Text1.Length + ExtraTime);
                    ActTextNum++;
                        break;
                    case 1:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1f);
                        for (int i = 0; i < Text2.Length; i++)
                        {
                            T_Texo_02.text += Text2[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * Text2.Length + ExtraTime);
                        ActTextNum++;
                        break;
                    case 2:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1f);
                        for (int i = 0; i < Text3.Length; i++)
                        {
                            T_Texo_02.text += Text3[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * Text3.Length + ExtraTime);
                        ActTextNum++;
                        break;
                    case 3:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1f);
                        for (int i = 0; i < Text4.Length; i++)
                        {
                            T_Texto.text += Text4[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * Text4.Length + ExtraTime);
                        ActTextNum++;
                        break;
                    case 4:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1f);
                        for (int i = 0; i <Text5.Length; i++)
                        {
                            T_Texto.text += Text5[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * Text5.Length + ExtraTime);
                        ActTextNum++;
                        break;
                    case 5:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1f);
                        for (int i = 0; i < Text6.Length; i++)
                        {
                            T_Texto.text += Text6[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }

                        yield return new WaitForSeconds(TimeForWords * Text6.Length + ExtraTime);
                        ActTextNum++;
                        break;

                    case 6:
                        // ActTextNum is raised past 6 first, so the while loop exits after the
                        // scene change is requested.
                        ActTextNum++;
                        ChangeScene.changeSceneString("SND_RTA2_Menu");
                        break;
                    default:
                        T_Texto.text = "";
                        break;
                }
            }
            else
            {
                Debug.Log("FIN ANIMACION");
                break;
            }
        }
    }

    /// <summary>
    /// Called through Invoke by name 3 s after Start, so renaming this method breaks the call.
    /// </summary>
    void UnloadCanvas()
    {
        G_Loadcanvas.SetActive(false);
    }

    private void Update()
    {
        // A viewport starting right of the screen's left edge is narrower, so both texts shrink
        // from size 20 to 16.
        if (cam.rect.x > 0)
        {
            T_Texto.fontSize = 16;
            T_Texo_02.fontSize = 16;
        }
        else
        {
            T_Texto.fontSize = 20;
            T_Texo_02.fontSize = 20;
        }
    }

    /// <summary>
    /// Ends the running line at once and starts the next one from an empty bubble.
    /// </summary>
    public void NextText()
    {
        LastText = ActTextNum;
        ActTextNum = 10;
        StopAllCoroutines();
        ActTextNum = LastText + 1;
        // Skipping from the sixth line runs case 6, which loads the menu once.
        StartCoroutine(TextAnimation());
    }

    /// <summary>
    /// Pauses or resumes by changing the word delay rather than stopping the coroutine.
    /// </summary>
    public void StopText()
    {
        if (!Pause)
        {
            // The wait already running ends on its old time, so one more word may appear before
            // new waits use the huge delay.
            Pause = true;
            PrevTimeForWords = TimeForWords;
            TimeForWords = 100000000000000;
        }
        else if (Pause == true)
        {
            Pause = false;
            TimeForWords = PrevTimeForWords;
            // A wait begun while paused would last the stretched time, so the line starts again.
            StopAllCoroutines();
            TextAnim = StartCoroutine(TextAnimation());
        }
    }
}
