/*
 * Activates the terrain, rocks, water, houses and animal objects together when enableTerrain is
 * called.
 */
using UnityEngine;

public class terrainMenu : MonoBehaviour{
	

	public GameObject terr;
	public GameObject Rocks;
	public GameObject water;
	public GameObject houses;
	public GameObject animals;
	
	public void enableTerrain(){
		terr.SetActive(true);
		Rocks.SetActive(true);
		water.SetActive(true);
		houses.SetActive(true);
		animals.SetActive(true);
	}	

}
