/*
 * Spawns the camera, then the ball, at this point's pose, then marks the level loaded and drops
 * the loading screen.
 */
using UnityEngine;

public class startpoint : MonoBehaviour 
{
	public GameObject ballPrefab;
	public GameObject camPrefab;
	
	public void Start () 
	{
		Instantiate(camPrefab, transform.position, transform.rotation);
		Instantiate(ballPrefab, transform.position, transform.rotation);
		game.levelLoaded = true;
		game.showLoadingScreen = false;
	}
}
