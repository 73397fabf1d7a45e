/*
 * Sizes the background texture to the full screen at start and shrinks two buttons on narrow
 * screens.
 */
using UnityEngine;

public class and_index : MonoBehaviour {
    public  GUITexture  bg;
    public  GameObject  mbtn;
    public  GameObject  gbtn;
    // Use this for initialization
    void Start () {
        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // Screens under 600 pixels wide get half-size buttons, and widths from 600 to 869 get 0.8
        // scale. At 870 or wider the existing scale is kept.
        if(Screen.width < 600){
              mbtn.transform.localScale = new Vector2(0.5f, 0.5f);
              gbtn.transform.localScale = new Vector2(0.5f, 0.5f);
        }else if(Screen.width < 870){
            mbtn.transform.localScale = new Vector2(0.8f, 0.8f);
              gbtn.transform.localScale = new Vector2(0.8f, 0.8f);
        }
    }
        
    // Update is called once per frame
    void Update () {
    }
}
