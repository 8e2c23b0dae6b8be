using UnityEngine;

public class AppManager : MonoBehaviour {

	public AppManager() {}

	public void mainMenu() {
		Application.LoadLevel("Menu 3D");
	}
	
	public void newGame() {
			Application.LoadLevel("suv");
	}
   
 	public void pause() {
      Time.timeScale = 0;
	 }
 
 	public void resume() {
      // Always sets 1 rather than restoring an earlier timeScale.
      Time.timeScale = 1;
 }
 
}
