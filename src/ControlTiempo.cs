/*
 * Counts a level timer down each second and shows it on screen. At zero it unlocks wnivel if it is
 * higher, saves, and loads MainLevel.
 */
using UnityEngine;
using System.Collections;

public class ControlTiempo : MonoBehaviour {

	public int wnivel;
	public GUISkin theSkin;
	public float timer= 15f;

	// Use this for initialization
	void Start () {
		StartCoroutine (ContarSegundos ());
	}


	IEnumerator ContarSegundos(){

		yield return new WaitForSeconds (1);

		while (timer > 0) {
			yield return new WaitForSeconds (1);
			timer--;
		}

		// Only whole-number starting values land exactly on 0; the default 15 gets there after 16
		// seconds, counting the initial wait.
		if (timer == 0) {

			if(wnivel > EstadoJuego.estadoJuego.nivelMax ){
				EstadoJuego.estadoJuego.nivelMax = wnivel;
				EstadoJuego.estadoJuego.Guardar();
						
			}

			Application.LoadLevel("MainLevel");
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){
		GUI.skin = theSkin;
		GUI.Label (new Rect(Screen.width/2, 25, 100, 100), timer.ToString("0"));
	}
}
