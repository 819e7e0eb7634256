/*
 * Loads the scene whose name is passed to its public method.
 */
using UnityEngine;

public class CangeScene : MonoBehaviour
{
	public void ChangeToScene (string sceneName)
	{
		Application.LoadLevel (sceneName);
	}
}
