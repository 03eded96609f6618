/*
 * Starts a fade to fully covered, and from a coroutine checked once per frame loads the named
 * scene as soon as fadeFinished is true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Covers the screen, then loads the scene.
/// </summary>
public class GestorFadeController : FadeController
{
    public void doFadeAndGoScene(string scene)
    {
        BeginFade(1);
        StartCoroutine(goSceneAfterFade(scene));
    }

    IEnumerator goSceneAfterFade(string scene)
    {
        while (!fadeFinished)
        {
            // Waits one frame, during which FadeController.Update moves the alpha on.
            yield return null;
        }
        SceneManager.LoadScene(scene);
    }
}
