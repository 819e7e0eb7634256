/*
 * Keeps a single persistent instance holding the highest unlocked level, loaded from and saved to
 * the PlayerPrefs key nivelMax.
 */
using UnityEngine;
using UnityEngine.UI;


public class EstadoJuego : MonoBehaviour
{
	public int nivelMax;
	public static EstadoJuego estadoJuego;
	

	void Awake (){
		if (estadoJuego == null) {
			estadoJuego = this;
			DontDestroyOnLoad (gameObject);
		}else if(estadoJuego != this){
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
	Cargar ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Guardar(){
		PlayerPrefs.SetInt ("nivelMax", estadoJuego.nivelMax);
	}

	void Cargar(){
		// Defaults to 1 when nothing has been saved yet.
		nivelMax = PlayerPrefs.GetInt ("nivelMax", 1);
	}
}
