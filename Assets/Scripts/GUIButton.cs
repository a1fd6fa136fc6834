/*
 * While the pointer is over this object's collider, pressing Fire1 sends GUIMessage to GUILogic
 * methods on the same object.
 */
using UnityEngine;

[System.Serializable]
public class GUIButton : MonoBehaviour{
    public bool buttonSelected;
    public string GUIMessage;
    public virtual void FixedUpdate(){
        // With DontRequireReceiver, nothing is raised when no component on this GameObject has a
        // GUILogic method.
        if ((buttonSelected && Input.GetButtonDown("Fire1"))){
            this.SendMessage("GUILogic", GUIMessage, SendMessageOptions.DontRequireReceiver);
            Debug.Log("sendMessage");
        }
    }

    public virtual void OnMouseEnter(){
        this.buttonSelected = true;
        Debug.Log("Button selected");
    }

    public virtual void OnMouseExit(){
        this.buttonSelected = false;
        Debug.Log("Button de-selected");
    }

    public virtual void Main (){}
}
