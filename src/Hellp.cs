/*
 * Closes the help object on mouse release or on Escape. It first sends reset to the help button,
 * so MainMenu buttons accept presses again.
 */
using UnityEngine;

public class Hellp : MonoBehaviour {
	
    void OnMouseUp(){
        GameObject.Find("abtn_hellp").SendMessage("reset");
        gameObject.active = false;
    }
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            GameObject.Find("abtn_hellp").SendMessage("reset");
            gameObject.active = false;
		}
	}    
	
}
