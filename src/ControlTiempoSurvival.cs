/*
 * Runs a survival level's stopwatch and keeps a best time per level in PlayerPrefs. For a wnivel
 * from 1 to 10, Start creates the key HiScore plus that number with 0 if it is absent and shows
 * its value in scoreText. The coroutine adds 0.1 every tenth of a second after a one-second delay.
 * Update copies timer into the same key whenever it beats the stored value, so the record rises
 * live during play. OnGUI draws the timer with one decimal.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class ControlTiempoSurvival : MonoBehaviour {

	public Text scoreText;

	public int wnivel;
	public float timer;
	public GUISkin theSkin;

	// Use this for initialization
	void Start () {
		// The coroutine runs only up to its one-second wait here, so the high-score text is set
		// before timer changes.
		StartCoroutine (ContarSegundos ());

		// A wnivel outside 1 to 10 matches no branch, leaving scoreText unchanged and, in Update,
		// saving nothing.
		if(wnivel==1){
			if(!PlayerPrefs.HasKey("HiScore1")){
				PlayerPrefs.SetFloat("HiScore1",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore1");
		}
		if (wnivel == 2) {
			if(!PlayerPrefs.HasKey("HiScore2")){
				PlayerPrefs.SetFloat("HiScore2",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore2");
		}
		if (wnivel == 3) {
			if(!PlayerPrefs.HasKey("HiScore3")){
				PlayerPrefs.SetFloat("HiScore3",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore3");
		}
		if (wnivel == 4) {
			if(!PlayerPrefs.HasKey("HiScore4")){
				PlayerPrefs.SetFloat("HiScore4",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore4");
		}
		if (wnivel == 5) {
			if(!PlayerPrefs.HasKey("HiScore5")){
				PlayerPrefs.SetFloat("HiScore5",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore5");
		}
		if (wnivel == 6) {
			if(!PlayerPrefs.HasKey("HiScore6")){
				PlayerPrefs.SetFloat("HiScore6",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore6");
		}
		if (wnivel == 7) {
			if(!PlayerPrefs.HasKey("HiScore7")){
				PlayerPrefs.SetFloat("HiScore7",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore7");
		}
		if (wnivel == 8) {
			if(!PlayerPrefs.HasKey("HiScore8")){
				PlayerPrefs.SetFloat("HiScore8",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore8");
		}
		if (wnivel == 9) {
			if(!PlayerPrefs.HasKey("HiScore9")){
				PlayerPrefs.SetFloat("HiScore9",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore9");
		}
		if (wnivel == 10) {
			if(!PlayerPrefs.HasKey("HiScore10")){
				PlayerPrefs.SetFloat("HiScore10",0);
			}
			scoreText.text ="High Score: "+ PlayerPrefs.GetFloat("HiScore10");
		}
	}
	
	IEnumerator ContarSegundos()
	{
		yield return new WaitForSeconds (1);

		// Loops while timer is not negative, so from a start of 0 it counts without end; after 5
		// seconds of counting it reads about 5.0.
		while (timer >=0) 
		{
			yield return new WaitForSeconds(.1f);
			timer = timer + 0.1f;
		}
		
		
	
	}
	// Update is called once per frame
	void Update ()
	{
		// The stored best is read each frame, so the comparison uses the record already raised
		// earlier in this run.
		if (wnivel==1 && timer>PlayerPrefs.GetFloat("HiScore1")) {
			PlayerPrefs.SetFloat("HiScore1",timer);
		}
		if (wnivel==2 && timer>PlayerPrefs.GetFloat("HiScore2")) {
			PlayerPrefs.SetFloat("HiScore2",timer);
		}
		if (wnivel==3 && timer>PlayerPrefs.GetFloat("HiScore3")) {
			PlayerPrefs.SetFloat("HiScore3",timer);
		}
		if (wnivel==4 && timer>PlayerPrefs.GetFloat("HiScore4")) {
			PlayerPrefs.SetFloat("HiScore4",timer);
		}
		if (wnivel==5 && timer>PlayerPrefs.GetFloat("HiScore5")) {
			PlayerPrefs.SetFloat("HiScore5",timer);
		}
		if (wnivel==6 && timer>PlayerPrefs.GetFloat("HiScore6")) {
			PlayerPrefs.SetFloat("HiScore6",timer);
		}
		if (wnivel==7 && timer>PlayerPrefs.GetFloat("HiScore7")) {
			PlayerPrefs.SetFloat("HiScore7",timer);
		}
		if (wnivel==8 && timer>PlayerPrefs.GetFloat("HiScore8")) {
			PlayerPrefs.SetFloat("HiScore8",timer);
		}
		if (wnivel==9 && timer>PlayerPrefs.GetFloat("HiScore9")) {
			PlayerPrefs.SetFloat("HiScore9",timer);
		}
		if (wnivel==10 && timer>PlayerPrefs.GetFloat("HiScore10")) {
			PlayerPrefs.SetFloat("HiScore10",timer);
		}
	}
	void OnGUI(){
		GUI.skin = theSkin;
		GUI.Label (new Rect(Screen.width/2, 25, 100, 100), timer.ToString("0.0"));
	}
}
