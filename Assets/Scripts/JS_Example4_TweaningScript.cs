/*
 * Two empty components, JSExample4 and JSMover4, each declaring only an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class JSExample4 : MonoBehaviour{
				
	public virtual void Main (){}
}


[System.Serializable]
public class JSMover4 : MonoBehaviour{
				
	public virtual void Main (){}
}
