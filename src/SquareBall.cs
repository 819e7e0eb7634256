/*
 * After one second, pushes the attached 2D rigidbody once, randomly left-down or right-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SquareBall : MonoBehaviour {

	public IEnumerator Start() {
		yield return new WaitForSeconds(1);
		// The integer overload returns 0 or 1, so a result of 1 pushes left.
		var randomNumber = Random.Range(0, 2);
		if (randomNumber > 0.5f)
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-80,-10f ));
		else
			GetComponent<Rigidbody2D>().AddForce(new Vector2(80,10f ));
	}
}
