/*
 * Swaps this object's GUI texture between a normal and a highlighted image. Touches that begin
 * over the texture highlight it, and mouse hover does the same on any platform other than Android.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	
	public AudioClip btn_sound;

	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount > 0) {			
				for(int i=0;i<Input.touchCount;i++){
					Touch control_touch = Input.GetTouch(i);			
					if(control_touch.phase ==TouchPhase.Began ){
						// HitTest takes the touch's screen position, so only a touch that starts
						// inside the texture highlights it.
						if(GetComponent<GUITexture>().HitTest(control_touch.position)){																
							GetComponent<GUITexture>().texture =selectr_texture;
						}										
					}
					// Any touch that ends restores the normal image, even one that ends outside
					// the texture.
					if(control_touch.phase ==TouchPhase.Ended ){						
							GetComponent<GUITexture>().texture = normal_texture;
						}				
					}
			}			
	}	
	void OnMouseEnter(){
		if (!IsMobile ()) {
			GetComponent<GUITexture>().texture =selectr_texture;
			Debug.Log("ddd");
		}
	}	
	void OnMouseExit(){
		if (!IsMobile ()) {
			GetComponent<GUITexture>().texture = normal_texture;
		}
	}
	/// <summary>
	/// Android is the only platform treated as mobile, so the mouse callbacks do nothing there.
	/// </summary>
	private bool IsMobile ()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
