/*
 * A single MonoBehaviour whose only member is an empty Main method.
 */
using UnityEngine;

[System.Serializable]
public class JSExample6 : MonoBehaviour{
	
	public virtual void Main (){}
}
