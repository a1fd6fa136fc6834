/*
 * Keeps this object alive when a new scene loads.
 */
using UnityEngine;

public class musicscript : MonoBehaviour {

	public void Awake ()
	{
		DontDestroyOnLoad(this);
	}
}
