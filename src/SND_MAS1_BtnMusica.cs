/*
 * Toggles music for a set of AudioSources by muting them and restoring their volumes, and swaps
 * the button's sprite to match. Awake records each source's starting volume once, so unmuting
 * brings back those levels rather than full volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SND_MAS1_BtnMusica : MonoBehaviour
{

    [SerializeField] private Sprite spriteAudioActivo;
    [SerializeField] private Sprite spriteAudioNOActivo;
    Image imagenBotonAudio;
    [SerializeField] AudioSource[] audios;
    [SerializeField] float[] volumenes;

    private void Awake()
    {
        // Sized to match audios, so any serialized contents of volumenes are replaced by the
        // captured volumes.
        volumenes = new float[audios.Length];
        GetVolumenes();
        imagenBotonAudio = GetComponent<Image>();
    }

    void GetVolumenes()
    {
        for (int i = 0; i < audios.Length; i++)
        {
            volumenes[i] = audios[i].volume;
        }
    }

    bool musicaActiva = true;
    public void PrenderApagarMusica()
    {

        if (musicaActiva == true)
        {
            foreach (AudioSource au in audios)
            {
                au.volume = 0;
            }
            musicaActiva = false;
            imagenBotonAudio.sprite = spriteAudioNOActivo;
        }
        else
        {
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].volume = volumenes[i];
            }
            musicaActiva = true;
            imagenBotonAudio.sprite = spriteAudioActivo;
        }
    }
}
