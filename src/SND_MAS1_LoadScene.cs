/*
 * Starts loading scene index 1 in the background one second after Start, and keeps panelCarga
 * alive across the scene change with DontDestroyOnLoad. The coroutine reads the load progress once
 * and, if it changed, waits 0.3 s and ends. The load itself carries on either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SND_MAS1_LoadScene : MonoBehaviour
{
    [SerializeField] private GameObject panelCarga;

    void Start()
    {
        ComenzarLoadScene(1);
        DontDestroyOnLoad(panelCarga);
    }

    void Update()
    {

    }

    void ComenzarLoadScene(int index)
    {
        StartCoroutine(LoadAsyncScene(index));
    }

    IEnumerator LoadAsyncScene(int index)
    {
        yield return new WaitForSeconds(1);
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);
        float progress = 0f;

        if (!operation.isDone)
        {
            if (progress != operation.progress)
            {
                progress = operation.progress;

                yield return new WaitForSeconds(.30f);
            }
        }

    }


}
