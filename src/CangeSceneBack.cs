/*
 * Loads the scene whose name is passed to its public method.
 */
using UnityEngine;

public class CangeSceneBack : MonoBehaviour
{
	public void ChangeToSceneBack (string sceneName)
	{
		Application.LoadLevel (sceneName);
	}
}
