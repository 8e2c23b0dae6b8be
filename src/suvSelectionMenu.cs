/*
 * Starts one of three game modes inside the current scene, or leaves for another scene, behind a
 * loading image. Each public start method runs a coroutine that shows the loading image, waits
 * five seconds, activates the objects that mode needs, enables isGamePause so Escape can pause,
 * and hides the image. The return methods show the loading image, then load scene index 0 after
 * two seconds or index 2 after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class suvSelectionMenu : MonoBehaviour {
	
	public GameObject kamera;
	public GameObject gui;
	public GameObject loadingImage;
	public GameObject CheckPoints;
	public GameObject fixcar;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject endrace1;
	public GameObject endrace2;
	public GameObject startTimer;
	public GameObject startCounting;
	public GameObject isgamepaused;
	

	public void startGameRace(){
		StartCoroutine(loadGameRace());
	}
	
	public void startGameFreeMode(){
		StartCoroutine(loadGameFreeMode());
	}
	
	public void startGameCheckPoint(){
		StartCoroutine(loadGameCheckPoint());
	}

	public void returnMainMenu()
	{
		loadingImage.SetActive(true);
		StartCoroutine(loadMainScene());
	}

	public void returnRangeMenu()
	{
		
		loadingImage.SetActive(true);
		StartCoroutine(loadRangeScene());
	}
	
	

	IEnumerator loadMainScene()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel(0);
	}
	
	IEnumerator loadRangeScene()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(2);
	}
	
	IEnumerator loadGameRace()
	{
		
		loadingImage.SetActive(true);
		// WaitForSeconds uses scaled time, so this wait would never finish while Time.timeScale is
		// 0.
		yield return new WaitForSeconds(5);
		gui.SetActive(true);				
		endrace1.SetActive(true);
		endrace2.SetActive(true);
		car1.SetActive(true);
		car2.SetActive(true);
		car3.SetActive(true);
		kamera.SetActive(true);
		startTimer.SetActive(true);
		loadingImage.SetActive(false);
		// Race mode alone enables the lapTimer on startCounting, after startTimer has been
		// activated.
		startCounting.GetComponent<lapTimer>().enabled=true;
		isgamepaused.GetComponent<isGamePause>().enabled=true;
		
		
		
	}

	IEnumerator loadGameFreeMode()
	{
		
		loadingImage.SetActive(true);
		yield return new WaitForSeconds(5);
		gui.SetActive(true);
		kamera.SetActive(true);
		fixcar.SetActive(true);
		isgamepaused.GetComponent<isGamePause>().enabled=true;
		
		
		loadingImage.SetActive(false);
	}
	
	 IEnumerator loadGameCheckPoint()
	{
		
		loadingImage.SetActive(true);
		yield return new WaitForSeconds(5);
		gui.SetActive(true);
		CheckPoints.SetActive(true);
		kamera.SetActive(true);
		fixcar.SetActive(true);
		isgamepaused.GetComponent<isGamePause>().enabled=true;
		loadingImage.SetActive(false);
	}
	
}
