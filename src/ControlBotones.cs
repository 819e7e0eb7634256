using UnityEngine;
using UnityEngine.UI;

public class ControlBotones : MonoBehaviour {

	public Button[] Boton_array;
	

	// Use this for initialization
	void Start ()
	{
		int nivel = 1;
		// One more than nivelMax, so the next level is open: with nivelMax 2, buttons 1 to 3 are
		// enabled.
		int nivelmax=EstadoJuego.estadoJuego.nivelMax+1;
		foreach (Button boton in Boton_array) {
			if (nivel <= nivelmax) {
				boton.interactable = true;
			}else{
				boton.interactable = false;
			}
			nivel++;
			
		}

		}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
