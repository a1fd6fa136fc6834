using UnityEngine;

[System.Serializable]
public class booster : MonoBehaviour{
    public float boosterPower;
    public virtual void OnTriggerStay(Collider col){
        Vector3 moveForward = new Vector3();
        moveForward = transform.forward;
        col.rigidbody.AddForce((moveForward.normalized * boosterPower), ForceMode.Acceleration);
    }

    public virtual void Main (){}
}
