/*
 * Three empty components, JSExample7, JSStar7_1 and JSStar7_2, each declaring only an empty
 * overridable Main method.
 */
using UnityEngine;

[System.Serializable]
public class JSExample7 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSStar7_1 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSStar7_2 : MonoBehaviour{
	
	public virtual void Main (){}
}
