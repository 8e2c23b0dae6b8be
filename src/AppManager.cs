/*
 * Loads the menu or a new game, and pauses or resumes by setting Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class AppManager : MonoBehaviour {

	public void mainMenu() {
		Time.timeScale = 1;
		Application.LoadLevel("Menu 3D");
	}
	
	public void newGame() {
			Time.timeScale = 1;
			Application.LoadLevel("suv");
	}
   
 	public void pause() {
      Time.timeScale = 0;
	 }
 
 	public void resume() {
      Time.timeScale = 1;
 }
 
}
