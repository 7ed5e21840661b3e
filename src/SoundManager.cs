/*
 * Sets music and effects volume from two sliders each frame after starting both at full, and
 * toggles music playback with a mute button whose sign flag alternates between stop and play.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    [Range(0, 1)]
    public float Music, fx;
    public AudioSource Musicas, SonidosEfectos;

    int auxiliar;
    public Slider BarraMusica, BarrFx;
    //MANEJADOR DE SONIDO

    // Use this for initialization
    void Start()
    {
        // Both prefs are overwritten with 1 just before being read, so the sliders always start at
        // full volume.
        PlayerPrefs.SetFloat("Musica", 1);
        PlayerPrefs.SetFloat("Efectos", 1);
        auxiliar = -1;
        Music = PlayerPrefs.GetFloat("Musica");
        fx = PlayerPrefs.GetFloat("Efectos");
        BarraMusica.value = Music;
        BarrFx.value = fx;
    }

    void Update()
    {
        SonidosEfectos.volume = BarrFx.value;
        Musicas.volume = BarraMusica.value;
    }

    public void btn_Mute()
    {
        if (auxiliar > 0)
        {
            Musicas.Stop();
        }
        if (auxiliar < 0)
        {
            Musicas.Play();
        }
        auxiliar *= -1;
    }
}
