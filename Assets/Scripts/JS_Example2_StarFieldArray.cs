/*
 * Two empty components, JSExample2 and JSStar2, each declaring only an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class JSExample2 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSStar2 : MonoBehaviour{
	
	public virtual void Main (){}
}
