/*
 * OnClick destroys the assigned sound object, then loads the MainLevel scene.
 */
using UnityEngine;

public class MainLevel : MonoBehaviour {


	public GameObject mySound;

	void OnClick(){
		Destroy (mySound);
		Application.LoadLevel ("MainLevel");
	}
}
