/*
 * Drives the in-game pause menu and scene changes. Update opens the pause menu on Escape only
 * while the isGamePause component is enabled, and pause and resume switch the menu, the pause
 * image, the car's audio volume and Time.timeScale together. The scene-changing methods reset
 * timeScale to 1 before loading, because timeScale is global and would otherwise stay at 0 in the
 * next scene.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour {
	
	public GameObject pauseImage;
	public GameObject menuUi;
	public GameObject loadingImage;
	public GameObject car;


	private AudioSource LevelMusic;
	public GameObject isgamepaused;
	
 	bool directKeyQuit = true;
	
	void Start () {
	
		// Start must run before pause or resume, since both set the volume on this AudioSource
		// taken from the car.
		LevelMusic = car.GetComponent<AudioSource>();
	
	}
	
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape) && isgamepaused.GetComponent<isGamePause>().enabled)
			pause(); 

	}

	public void Quit(){
	
		Application.Quit();
	
	}
	public void newGame() {
			Time.timeScale = 1;
			Application.LoadLevel("suv");
	}
	
	public void FreeModeGame() {
			Time.timeScale = 1;
			Application.LoadLevel("freeMode");
	}
	
	public void mainMenu() {
         menuUi.SetActive(false);
         loadingImage.SetActive(true);
         Time.timeScale = 1;
         Application.LoadLevel("Menu 3D");
	}
	
	public void NextScene(int level)
	{
	
	menuUi.SetActive(false);
	loadingImage.SetActive(true);
	Time.timeScale = 1;
	Application.LoadLevel(level);
	}
	
	public void pause() {

         LevelMusic.volume = 0;
		 menuUi.SetActive(true);
         pauseImage.SetActive(true);
         Time.timeScale = 0;
 }
 
 	public void resume() {
      
		LevelMusic.volume = 1;
		menuUi.SetActive(false);
        pauseImage.SetActive(false);
        Time.timeScale = 1;
 }

 	public void restart() {
      	
		menuUi.SetActive(false);
		loadingImage.SetActive(true);	
 		menuUi.SetActive(false);
        Application.LoadLevelAsync(Application.loadedLevelName);
		Time.timeScale = 1;
 	}
	public void restart2() {
      	
		loadingImage.SetActive(true);	
		Application.LoadLevel(3);
		Time.timeScale = 1;
 	}
 
}
