/*
 * Drives the camera pivot around the ball. Start puts the game into bird mode, where the pivot
 * spins at 15 degrees per second, the ball's ballControl stays disabled and OnGUI shows a prompt.
 * A click or tap handled in OnGUI leaves bird mode and re-enables the ball. After that the pivot
 * follows the ball's position each frame and turns with horizontal mouse movement or single-finger
 * drags. A downward raycast every frame chooses which layers the ball shadow projector ignores,
 * depending on whether terrain is below.
 */
using UnityEngine;

[System.Serializable]
public class camPivot : MonoBehaviour{
    public float sensitivity;
    public float deltaMouseX;
    public GameObject ballObject;
    public GameObject bShadow;
    [System.NonSerialized]
    static public bool diplayGui;
    public GUISkin minigolfSkin;
    /// <summary>
    /// Set true in Start. While false, the cursor state and camera turning are left untouched.
    /// </summary>
    public bool canTurnCamera;
    public virtual void Start(){
        canTurnCamera = true;
        ballObject = GameObject.FindWithTag("ball");
        transform.rotation = ballObject.transform.rotation;
        // The masks 1280 (256 + 1024) and 256 differ only in bit 10, and Update switches between
        // them.
        bShadow.GetComponent<Projector>().ignoreLayers = 1280;
        // Starting in bird mode keeps ballControl disabled until the first click or tap.
        game.isInBirdMode = true;
    }

    public virtual void OnDrawGizmos(){
        // Editor-only marker that Unity looks up by file name in the Gizmos folder.
        Gizmos.DrawIcon(transform.position, "camcontrol.png");
    }

    public virtual void Update(){
        // While game.isInHole is true nothing rotates or follows the ball, and only the shadow
        // raycast below runs.
        if (!game.isInHole) {
            if ((game.isInBirdMode)){
                if ((canTurnCamera)){
                    Screen.lockCursor = false;
                    Screen.showCursor = true;
                }
                diplayGui = true;
                // Scaled by frame time, so the spin is 15 degrees per second at any frame rate.
                float speed = (15 * Time.deltaTime);
                transform.Rotate(0, speed, 0);
                // Disabled every frame here, so ballControl's Update takes no shot input during
                // bird mode.
                GameObject.FindWithTag("ball").GetComponent<ballControl>().enabled = false;
            } else{
                if ((!game.isInHole && canTurnCamera)) {
                    Screen.lockCursor = true;
                    Screen.showCursor = false;
                }
                // The ball is re-enabled and looked up again by tag each frame, and the pivot
                // snaps to its position so the camera orbits wherever it rolls.
                GameObject.FindWithTag("ball").GetComponent<ballControl>().enabled = true;
                ballObject = GameObject.FindWithTag("ball");
                transform.position = ballObject.transform.position;
                if ((((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)))){
                    if ((Input.touchCount == 1)){
                        sensitivity = 0.2f;
                        Touch touch = Input.GetTouch(0);
                        if ((((touch.phase == TouchPhase.Moved) && canTurnCamera))){
                            // Touch y counts from the bottom, so drags in the lowest third of the
                            // screen are ignored. At sensitivity 0.2, a 50-pixel swipe turns 10
                            // degrees.
                            if ((((touch.position.y > (Screen.height / 3))))){
                                float touchTurn = (sensitivity * touch.deltaPosition.x);
                                transform.Rotate(0, touchTurn, 0);
                            }
                        }
                    }
                } else if (canTurnCamera) {
                    // The Mouse X axis is scaled by 10, so an axis value of 0.5 turns the pivot 5
                    // degrees.
                    sensitivity = 10;
                    deltaMouseX = (Input.GetAxis("Mouse X") * sensitivity);
                    transform.Rotate(0, deltaMouseX, 0);
                }
            }
        }
        RaycastHit downHit = new RaycastHit();
        // The projector ignores mask 256 over terrain and 1280 otherwise. If the ray hits nothing,
        // the previous mask is kept.
        if (Physics.Raycast(transform.position, Vector3.down, out downHit)){
            if ((downHit.collider.tag == "terrain") || (downHit.collider.name == "Terrain")){
                bShadow.GetComponent<Projector>().ignoreLayers = 256;
            } else{
                bShadow.GetComponent<Projector>().ignoreLayers = 1280;
            }
        }
    }

    public virtual void OnGUI(){
        // Same 1024x768 reference scaling as the ball's power meter.
        Vector2 ratio = new Vector2((Screen.width / 1024f), (Screen.height / 768f));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
        if ((game.isInBirdMode && diplayGui)){
            GUI.skin = minigolfSkin;
            if ((((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)))){
                if ((Input.touchCount == 1)){
                    // Any new single touch anywhere on screen ends bird mode and re-enables the
                    // ball.
                    if ((Input.GetTouch(0).phase == TouchPhase.Began)){
                        game.isInBirdMode = false;
                        diplayGui = false;
                        GameObject.FindWithTag("ball").GetComponent<ballControl>().enabled = true;
                    }
                }
                GUI.Label(new Rect(275, 600, 473, 63), "Tap Anywhere on the screen", "");
            } else{
                // A left-button release ends bird mode and re-enables ballControl.
                if ((Input.GetMouseButtonUp(0))){
                    game.isInBirdMode = false;
                    diplayGui = false;
                    GameObject.FindWithTag("ball").GetComponent<ballControl>().enabled = true;
                }
                // Label y is 768 - 268 = 500 reference units, drawn with the clickOnTheScreen
                // style from minigolfSkin.
                GUI.Label(new Rect(275, (768 - 268), 473, 63), "Click Anywhere on the screen", "clickOnTheScreen");
            }
        }
    }

    public virtual void Main (){}
}
