/*
 * Loads the MainLevel scene when this object's collider is clicked.
 */
using UnityEngine;

public class Play : MonoBehaviour {

	void OnMouseDown(){
		
		Application.LoadLevel ("MainLevel");
	}
}
