/*
 * OnClick destroys the assigned sound object, then loads MainLevelSurvival.
 */
using UnityEngine;

public class MainLevelSurvival : MonoBehaviour {


	public GameObject mySound;
	
	void OnClick(){
		Destroy (mySound);
		Application.LoadLevel ("MainLevelSurvival");
	}
}
