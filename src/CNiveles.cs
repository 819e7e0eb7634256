/*
 * Disables the level-select buttons above the highest unlocked level, once at start. Each button
 * is found by its tag, Button1 through Button10. A button is made non-interactable when its level
 * number exceeds nivelMax on the shared EstadoJuego instance, which must already exist. Start
 * overwrites Wnivel, so it always ends at 10.
 */
using UnityEngine;
using UnityEngine.UI;




public class CNiveles : MonoBehaviour {
	
	public GameObject myButton;
	public int Wnivel=1;
	

	// Use this for initialization
	void Start () {


		// Example: with nivelMax 3, levels 1 to 3 keep their buttons and Button4 through Button10
		// are disabled.
		Wnivel =1;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			// FindGameObjectWithTag returns null when no object carries the tag, so each tag must
			// be present whenever its level is locked.
			myButton = GameObject.FindGameObjectWithTag ("Button1");
			myButton.GetComponent<Button>().interactable = false;
		}
		
		Wnivel =2;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button2");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =3;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button3");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =4;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button4");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =5;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button5");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =6;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button6");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =7;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button7");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =8;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button8");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =9;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button9");
			myButton.GetComponent<Button>().interactable = false;
		}

		Wnivel =10;
		if  (Wnivel > EstadoJuego.estadoJuego.nivelMax) {
			myButton = GameObject.FindGameObjectWithTag ("Button10");
			myButton.GetComponent<Button>().interactable = false;
		}

	}
}
