/*
 * Runs the golf ball with a two-click shot. On desktop a mouse release counts as a click; on
 * mobile a tap on the spawned ball icon counts. The first click starts a power meter that swings
 * up and down, and the second fires the ball along the camera's horizontal facing. The per-axis
 * speeds are static and are refreshed by CheckSpeed at the end of every Update, so shot input is
 * accepted only while the previous frame's velocity was exactly zero, and arrow reads the same
 * values. Touching terrain or dropping below falllimit.fallLimit returns the ball to hitPosition,
 * either at once or after terrainDelay seconds.
 */
using UnityEngine;

[System.Serializable]
public class ballControl : MonoBehaviour{
    public Vector3 camDirection;
    public GameObject camObject;
    /// <summary>
    /// 0 is idle, 1 means the meter is charging, and reaching 2 calls HitBall, which sets it back
    /// to 0. A right-button release on desktop also returns it to 0.
    /// </summary>
    public int clicks;
    /// <summary>
    /// True while the meter is falling. It turns on when hitPower reaches 9 and off again when it
    /// reaches 0.
    /// </summary>
    public bool powerDown;
    /// <summary>
    /// Where resets send the ball: its position when the last shot was taken, raised 0.2 units.
    /// </summary>
    public Vector3 hitPosition;
    [System.NonSerialized]
    static public float hitPower;
    [System.NonSerialized]
    static public bool ballMove;
    /// <summary>
    /// Meter frames indexed by Mathf.Round(hitPower * 2). A hitPower of 9 needs index 18, and a
    /// long frame that overshoots 9 gives a higher index.
    /// </summary>
    public Texture2D[] pBar;
    [System.NonSerialized]
    static public float speedX;
    [System.NonSerialized]
    static public float speedY;
    [System.NonSerialized]
    static public float speedZ;
    public AudioClip ahhhhSound;
    public AudioClip ballHitSound;
    public GUISkin gSkin;
    /// <summary>
    /// Set by a terrain hit when useDelay is on. counter then adds up seconds until it passes
    /// terrainDelay.
    /// </summary>
    private bool outOfCourse;
    private float counter;
    public bool useDelay;
    public float terrainDelay;
    public GameObject prefabIconBall;
    /// <summary>
    /// Mobile builds create the icon that Update later finds by the name "ballIcon(Clone)", the
    /// name Unity gives an instantiated copy.
    /// </summary>
    public virtual void Start(){
        if ((((Application.platform == RuntimePlatform.Android)) || (Application.platform == RuntimePlatform.IPhonePlayer))){
            Instantiate(prefabIconBall, Vector3.zero, Quaternion.identity);
        }
    }

    public virtual void Update(){
        // Always true, so the test powerDown == charging just checks that powerDown is set.
        bool charging = true;
        // Shot input is taken only while the ball is at rest, no delayed terrain reset is pending,
        // and ballMove is false.
        if (((((ballControl.speedX == 0) && (ballControl.speedY == 0)) && (ballControl.speedZ == 0)) && !outOfCourse) && !ballMove){
            if ((((Application.platform == RuntimePlatform.Android)) || (Application.platform == RuntimePlatform.IPhonePlayer))){
                if ((Input.touchCount == 1)){
                    Touch touch = Input.GetTouch(0);
                    // Only a touch that begins inside the icon's screen rect counts, and only when
                    // the ball is not in the hole and game.menu is the game menu.
                    if (GameObject.Find("ballIcon(Clone)").GetComponent<GUITexture>().HitTest(touch.position) && (touch.phase == TouchPhase.Began) && !game.isInHole && (game.menu == game.gameMenu)){
                        clicks++;
                        if ((clicks == 2)){
                            HitBall();
                        }
                    }
                }
                // The meter ping-pongs. At 60 fps each frame adds 4.5/60 = 0.075, so it reaches 9
                // after 120 frames, then falls at the same rate back to 0 and rises again.
                if ((clicks == 1)){
                    if ((hitPower < 9) && !powerDown){
                        hitPower += (4.5f * Time.deltaTime);
                    } else{
                        powerDown = true;
                        if ((hitPower > 0) && (powerDown == charging)){
                            hitPower -= (4.5f * Time.deltaTime);
                        } else{
                            powerDown = false;
                        }
                    }
                }
            } else{
                // Desktop input: a left-button release counts as a click, and a right-button
                // release cancels the charge.
                if (!game.isInHole && (game.menu == game.gameMenu)){
                    if ((Input.GetMouseButtonUp(0))){
                        clicks++;
                        if ((clicks == 2)){
                            HitBall();
                        }
                    }
                    if ((Input.GetMouseButtonUp(1))){
                        clicks = 0;
                        hitPower = 0;
                    }
                    if ((clicks == 1)){
                        if ((hitPower < 9) && !powerDown){
                            hitPower += (4.5f * Time.deltaTime);
                        } else{
                            powerDown = true;
                            if ((hitPower > 0) && (powerDown == charging)){
                                hitPower -= (4.5f * Time.deltaTime);
                            } else{
                                powerDown = false;
                            }
                        }
                    }
                }
                // Repeats the same click and meter handling, gated on testhole's isInHole and menu
                // instead of game's.
                if (!testhole.isInHole && (testhole.menu == testhole.gameMenu)){
                    if ((Input.GetMouseButtonUp(0))){
                        clicks++;
                        if ((clicks == 2)){
                            HitBall();
                        }
                    }
                    if ((Input.GetMouseButtonUp(1))){
                        clicks = 0;
                        hitPower = 0;
                    }
                    if ((clicks == 1)){
                        if ((hitPower < 9) && !powerDown){
                            hitPower += (4.5f * Time.deltaTime);
                        } else{
                            powerDown = true;
                            if ((hitPower > 0) && (powerDown == charging)){
                                hitPower -= (4.5f * Time.deltaTime);
                            } else{
                                powerDown = false;
                            }
                        }
                    }
                }
            }
        }
        // With useDelay the ball keeps rolling after touching terrain until counter passes
        // terrainDelay. Then it is moved to hitPosition and stopped.
        if ((((useDelay && outOfCourse)))){
            if ((counter < terrainDelay)){
                counter += (1 * Time.deltaTime);
            } else{
                outOfCourse = false;
                counter = 0f;
                transform.position = hitPosition;
                audio.PlayOneShot(ahhhhSound);
                rigidbody.velocity = Vector3.zero;
            }
        }
        // Falling below the fall plane resets the ball at once whatever useDelay is set to, and
        // also clears any pending delayed reset.
        if ((transform.position.y < falllimit.fallLimit)){
            transform.position = hitPosition;
            audio.PlayOneShot(ahhhhSound);
            rigidbody.velocity = Vector3.zero;
            counter = 0f;
            outOfCourse = false;
        }
        // Speeds are published after the input checks, so the at-rest test above always uses the
        // previous frame's velocity.
        CheckSpeed();
    }

    public virtual void OnGUI(){
        GUI.skin = gSkin;
        // The UI is laid out for 1024x768 and scaled to the screen. On a 2048x1536 screen every
        // rect doubles.
        GUI.matrix = Matrix4x4.Scale(new Vector3((Screen.width / 1024f), (Screen.height / 768f), 1));
        if ((clicks == 1)){
            // For example, hitPower 4.3 gives Mathf.Round(8.6) = 9, the tenth frame.
            GUI.DrawTexture(new Rect(449, 368, 126, 66), pBar[(int)Mathf.Round((hitPower * 2))]);
        }
    }

    public virtual void CheckSpeed(){
        speedX = rigidbody.velocity.x;
        speedY = rigidbody.velocity.y;
        speedZ = rigidbody.velocity.z;
    }

    public virtual void HitBall(){
        camObject = GameObject.FindWithTag("ballCam");
        // Zeroing y keeps the shot level, and normalizing afterwards leaves hitPower alone to set
        // the impulse size.
        camDirection = camObject.transform.forward;
        camDirection.y = 0;
        // Saved before the push, so later resets return the ball to where this shot started.
        hitPosition = transform.position;
        hitPosition.y = (hitPosition.y + 0.2f);
        game.noOfHits++;
        audio.PlayOneShot(ballHitSound);
        rigidbody.AddForce((camDirection.normalized * hitPower), ForceMode.Impulse);
        // Clearing clicks also stops OnGUI from drawing the meter.
        clicks = 0;
        hitPower = 0;
    }

    public virtual void OnCollisionEnter(Collision col){
        // A collider counts as terrain by the name Terrain or the tag terrain. Without useDelay
        // the reset happens here, otherwise Update completes it once terrainDelay has passed.
        if ((((col.gameObject.name == "Terrain") || (col.gameObject.tag == "terrain")))){
            if ((!useDelay)){
                transform.position = hitPosition;
                audio.PlayOneShot(ahhhhSound);
                rigidbody.velocity = Vector3.zero;
            } else{
                outOfCourse = true;
            }
        }
    }

    public virtual void Main (){}
}
