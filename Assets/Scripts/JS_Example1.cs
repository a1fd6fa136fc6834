/*
 * Two empty components, JSExample1 and JSBlock2, each declaring only an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class JSExample1 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSBlock2 : MonoBehaviour{
	
	public virtual void Main (){}
}
