/*
 * Handles one button of the in-match pause and end screens, chosen by btn. Touch or mouse
 * highlights it and plays a click, and a release runs ActionUp. Pause shows window_owned and sets
 * Time.timeScale to 0; Resume and Next_half hide it and set timeScale back to 1. The actions that
 * load a new scene also set timeScale to 1 first, so the next scene does not start frozen. Unlike
 * MainMenu there is no press lock, so each release inside the texture acts.
 */
using UnityEngine;


	public class Pause : MonoBehaviour {
		
		public Texture2D normal_texture;
		public Texture2D selectr_texture;
		
		public AudioClip btn_sound;
		
		/// <summary>
		/// Picks the ActionUp branch; it is set separately on each instance.
		/// </summary>
		public statuss btn = new statuss();
		public static int count=0;
		public GameObject window_owned;
		public enum statuss
		{
			Resume,
			Pause,
			Mainmenu,
			Next,
			Replay,
			Next_half
		}
		
		void Start () {
						Debug.Log("pause");
				}
		

		
		void play_btn_sound()
		{
			if(PlayerPrefs.GetInt("sound")==1){
				GetComponent<AudioSource>().PlayOneShot(btn_sound);
			}
			
		}
		// Update is called once per frame
		void Update () {
			if (Input.touchCount > 0) {
				for(int i=0;i<Input.touchCount;i++){
					Touch control_touch = Input.GetTouch(i);	
					if(control_touch.phase ==TouchPhase.Began ){						
						if(GetComponent<GUITexture>().HitTest(control_touch.position)){																
							GetComponent<GUITexture>().texture =selectr_texture;
							play_btn_sound();
						}																
					}
					if(control_touch.phase ==TouchPhase.Ended ){	
						// ActionUp runs once for each touch that ends inside the texture, so two
						// fingers lifted in the same frame fire it twice.
						if(GetComponent<GUITexture>().HitTest(control_touch.position)){
							ActionUp();
						}				
						GetComponent<GUITexture>().texture = normal_texture;
					}
				
				}
			}			
			
			
	}	
	void OnMouseEnter(){
		if (!IsMobile ()) {
				GetComponent<GUITexture>().texture =selectr_texture;
				play_btn_sound();
				
			
		}
		}
	
	void OnMouseExit(){
		if (!IsMobile ()) {
		
				GetComponent<GUITexture>().texture = normal_texture;
				
				
			
		}
		}
	
	void OnMouseUp(){
		if (!IsMobile ()) {
			
				ActionUp();
				
			
		}
			
		
		}
		
		void ActionUp(){
			switch(btn){
			case statuss.Resume :
				// Resume requests a new interstitial from the ad component before unfreezing time.
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
				Time.timeScale = 1;	
				window_owned.active=false;		
				break;
			case statuss.Pause :
				// The shared counter alternates between two ad paths: an even count uses the
				// first, an odd count the second, and the increment flips it for the next pause.
				// For example, counter 0 gives the first path and is then stored as 1.
				if(UnityAdController.counter%2==0){					
					Heyzap.HZInterstitialAd.Show();	
				}
				else
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				 UnityAdController.counter++;				
				// The window is shown before time is frozen. With timeScale 0, scaled time stops
				// but Update and input still run, so the buttons on the window keep responding.
				window_owned.SetActive(true);		
				Time.timeScale=0;
				break;
			case statuss.Mainmenu :
				PlayerPrefs.SetInt("is_match_start",1);
				Time.timeScale = 1;	
                Application.LoadLevel("mainmenu");	     
				break;
            case statuss.Next :
				Time.timeScale = 1;		
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Quickplay");				
				break;
            case statuss.Next_half :
                // Next_half only unfreezes time and hides the window; the scene stays loaded.
                Time.timeScale = 1;	
                window_owned.active = false;			
                break;
			case statuss.Replay :
					// Replay goes to the match loader scene for quick matches and to tounament_1
					// otherwise, restoring timeScale in both cases.
					if (PlayerPrefs.GetInt("is_Quickmatch") == 1) {
							Time.timeScale = 1;		
							PlayerPrefs.SetInt ("is_match_start", 1);
							Application.LoadLevel ("LoadingScene5");
					} else {
						Time.timeScale = 1;		
						PlayerPrefs.SetInt("is_match_start",1);
                        Application.LoadLevel("tounament_1");
                    }
                    break;			
			
			}	
		}	
		
		
		bool IsMobile ()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
