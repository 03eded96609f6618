/*
 * Plays the first clip of clipsParaUsar on this object's AudioSource when PlayClipAudipUno is
 * called, replacing any clip the source held. The array needs at least one entry.
 */
using UnityEngine;

public class SND_MAS1_MonoHablandoManager : MonoBehaviour
{

    AudioSource auSource;
    [SerializeField] AudioClip[] clipsParaUsar;

    void Awake()
    {
        auSource = GetComponent<AudioSource>();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void PlayClipAudio(AudioClip clipToPlay)
    {

        auSource.clip = clipToPlay;
        auSource.Play();
    }

    public void PlayClipAudipUno()
    {
        PlayClipAudio(clipsParaUsar[0]);
    }
}
