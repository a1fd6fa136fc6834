/*
 * Publishes this object's height every frame as the static fallLimit, which ballControl compares
 * against to reset a fallen ball. In the editor it draws two red 2000-unit lines crossing at the
 * object, plus a small sphere, to mark that plane.
 */
using UnityEngine;

[System.Serializable]
public class falllimit : MonoBehaviour{
    [System.NonSerialized]
    static public float fallLimit;
    public Vector3 xPlus;
    public Vector3 xMinus;
    public Vector3 zPlus;
    public Vector3 zMinus;
    public virtual void Update(){
        fallLimit = transform.position.y;
    }

    public virtual void OnDrawGizmos(){
        Gizmos.color = Color.red;
        xPlus = transform.position;
        xPlus.x += 1000;
        xMinus = transform.position;
        xMinus.x -= 1000;
        zPlus = transform.position;
        zPlus.z += 1000;
        zMinus = transform.position;
        zMinus.z -= 1000;
        Gizmos.DrawLine(xMinus, xPlus);
        Gizmos.DrawLine(zMinus, zPlus);
        Gizmos.DrawSphere(transform.position, 0.5f);
    }

    public virtual void Main (){}
}
