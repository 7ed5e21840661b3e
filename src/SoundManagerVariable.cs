/*
 * Keeps four audio sources at fixed levels and plays button or money sounds by numeric ID. Music
 * volume is read from the "Musica" PlayerPref every frame, so a change there takes effect on the
 * next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManagerVariable : MonoBehaviour
{

    //DECLARACION DE VARIABLES PARA ADQUERIR LAS PROPIEDADES DEL AUDIO SOURCE
    public AudioSource Musica;
    public AudioSource BotonesNomal;
    public AudioSource BotonesSalsa;
    public AudioSource SonidoDinero;


    void Start()
    {

    }

    void Update()
    {
        // A missing "Musica" key reads as 0, which keeps music silent until a value is saved.
        Musica.volume = PlayerPrefs.GetFloat("Musica");
        BotonesNomal.volume = 0.7f;
        BotonesSalsa.volume = 0.7f;
        SonidoDinero.volume = 0.7f;

        
    }

    public void Botones(int ID)
    {
        // 0 plays BotonesSalsa, 1 plays BotonesNomal and 2 plays SonidoDinero. Any other ID plays
        // nothing.
        switch (ID)
        {
            case 0:
                {
                    BotonesSalsa.Play();
                }
                break;
            case 1:
                {
                    BotonesNomal.Play();
                }
                break;
            case 2:
                {
                    SonidoDinero.Play();
                }
                break;
        }
    }
}
