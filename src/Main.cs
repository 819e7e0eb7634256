/*
 * Loads the Main scene when this object's collider is clicked.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	void OnMouseDown(){

		Application.LoadLevel ("Main");
	}

}
