/*
 * Keeps one sound object alive across scene loads and plays or stops its audio based on
 * NivelSonido. The first instance to wake becomes the static estadoSonido and survives loads,
 * while later copies stop their sound and destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;
public class MantenerSonido : MonoBehaviour
{
    public static MantenerSonido estadoSonido;
    public GameObject sonido;
    public int NivelSonido;
    // Use this for initialization
    void Awake() {

        if(estadoSonido == null)
        {
            estadoSonido = this;
            DontDestroyOnLoad(gameObject);

            // Only a value of 1 plays, and only if not already playing; any other value stops the
            // audio.
            if (NivelSonido == 1)
            {
                if (!sonido.GetComponent<AudioSource>().isPlaying)
                {
                    sonido.GetComponent<AudioSource>().Play();
                }
                else
                {
                }
            }
            else
            {
                sonido.GetComponent<AudioSource>().Stop();
            }
        }
        else if(estadoSonido != this) {
            // The duplicate's own sound is stopped before its object is removed.
            sonido.GetComponent<AudioSource>().Stop();
            Destroy(gameObject);
        }

        
    }

    void Start () {
		
	}
    void Update()
    {
    }

    void Salida() {
    }
}
