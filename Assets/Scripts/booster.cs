/*
 * While a collider stays in this trigger, its rigidbody is pushed along the trigger's forward axis
 * with boosterPower acceleration.
 */
using UnityEngine;

[System.Serializable]
public class booster : MonoBehaviour{
    public float boosterPower;
    public virtual void OnTriggerStay(Collider col){
        col.rigidbody.AddForce((transform.forward.normalized * boosterPower), ForceMode.Acceleration);
    }

    public virtual void Main (){}
}
