/*
 * Copies gameMenu into menu on Awake, and sets its own static isInHole on any trigger entry.
 */
using UnityEngine;

public class testhole : MonoBehaviour 
{
	public static bool isInHole = false;
	public static int menu;
	public static int gameMenu = 1;
	
	public void Awake () 
	{
		menu = gameMenu;
	}
	
	public void OnTriggerEnter (Collider col) 
	{
		isInHole = true;
	}
}
