using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MEDIA_MAS3_GMMenu : MonoBehaviour
{
    private ChangeScene Scene;
    public GameObject G_LoadCanvas;
    public GameObject G_Menu;
    public GameObject G_Concluyamos;
    public Animator An_Concluyamos;

    public int I_ActAnim;
    // Start is called before the first frame update
    void Start()
    {
        Scene = GetComponent<ChangeScene>();
        


        StartCoroutine(LoadCanvas());
        G_Menu.SetActive(true);
        G_Concluyamos.SetActive(false);
    }
    private IEnumerator LoadCanvas()
    {
        G_LoadCanvas.SetActive(true);
        // The overlay stays up for two seconds after every screen switch, hiding the change while
        // it settles.
        yield return new WaitForSeconds(2);
        G_LoadCanvas.SetActive(false);
    }

    public void GoMenu()
    {
        G_Concluyamos.SetActive(false);
        G_Menu.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(LoadCanvas());
    }
    public void GoConcluyamos()
    {
        G_Concluyamos.SetActive(true);
        G_Menu.SetActive(false);
        StopAllCoroutines();
        StartCoroutine(LoadCanvas());
    }

    public void Comenzar()
	{
        // Loads the scene by name, so the target must be in the build settings under exactly this
        // name.
        Scene.changeSceneString("MEDIA_MAS3_Anim");
	}

    public void NextAnim()
    {
        // No bounds check; the index names the Animator state to play, so the buttons must stop
        // at the first and last clip.
        I_ActAnim++;
        PlayAnim();
    }
    public void PrevAnim()
    {
        I_ActAnim--;
        PlayAnim();
    }
    private void PlayAnim()
	{
        An_Concluyamos.Play(I_ActAnim.ToString());
	}
}
