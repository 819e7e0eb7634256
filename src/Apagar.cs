/*
 * Closes the running application when its public method is invoked.
 */
using UnityEngine;

public class Apagar : MonoBehaviour {

	public void QuitGame(){
		Application.Quit ();
	}
}
