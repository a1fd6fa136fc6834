/*
 * A component exposing three texture slots and two GameObject slots, plus an empty Main.
 */
using UnityEngine;

[System.Serializable]
public class JSExample5 : MonoBehaviour{
    public  Texture greenStarsAnimation;
    public  Texture walkingManAnimation;
    public  Texture whiteTile;
    public  GameObject stage1;
    public  GameObject stage2;

    public virtual void Main (){}
}
