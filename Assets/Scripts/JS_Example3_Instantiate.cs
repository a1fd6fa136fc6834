/*
 * Three empty components, JSExample3, JSAsteroid3 and JSBullet3, each declaring only an empty
 * overridable Main method.
 */
using UnityEngine;

[System.Serializable]
public class JSExample3 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSAsteroid3 : MonoBehaviour{
	
	public virtual void Main (){}
}


[System.Serializable]
public class JSBullet3 : MonoBehaviour{
	
	public virtual void Main (){}
}
