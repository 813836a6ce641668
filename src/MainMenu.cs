/*
 * Drives one menu button, whose role is chosen by btn. Touch or mouse highlights it and plays a
 * click, and a release calls ActionUp. ActionUp writes match-mode preferences and then loads a
 * scene, opens an external page, or starts a coroutine. The coroutines play exit animations on the
 * main menu buttons, show the loading window and sometimes an interstitial ad, then load the next
 * scene after fixed delays. Most actions set the static is_btn_press, which ignores further
 * releases until Start runs again or reset is called.
 */
using UnityEngine;
using System.Collections;

	
	public class MainMenu : MonoBehaviour {
		public Texture2D normal_texture;
		public Texture2D selectr_texture;
		
		public AudioClip btn_sound;
		
		/// <summary>
		/// Picks the ActionUp branch and decides whether Escape is handled; it is set separately on
		/// each instance.
		/// </summary>
		public Status btn = new Status();
		/// <summary>
		/// Static, so one press blocks every MainMenu button; OnMouseUp and a touch's end check it,
		/// and Hellp clears it through reset().
		/// </summary>
		public static bool is_btn_press;
		
		public GameObject Loaing_window;
		public GameObject Help_window;

		
		public enum Status
		{
			Play_quick_match,
			Play_tounament,
			Quick_Match,
			Tournament,
			Back,
			New_tounament,
			MoreGames,
			Rating,
			Setting,
			Helps,
			ZIGZAG,
			HUNTING			
		}
		
		public void Start(){
			// Start clears the shared press lock, so each scene that has a MainMenu begins
			// unlocked.
			is_btn_press =false;
			PlayerPrefs.SetInt("is_match_start",1);
			// flag_player_no acts as the first-run marker. Only when it is missing are the team
			// numbers 0 and 2 and the sound-on setting written.
			if(!PlayerPrefs.HasKey("flag_player_no")){
				PlayerPrefs.SetInt("flag_player_no",0);
				PlayerPrefs.SetInt("flag_oplayer_no",2);
				PlayerPrefs.SetInt("sound",1);
			}
		}
		
		
		
		public void play_btn_sound()
		{
			if(PlayerPrefs.GetInt("sound")==1){
				GetComponent<AudioSource>().PlayOneShot(btn_sound);
			}
			
		}
		
		// Update is called once per frame
		public void Update () {
			if (Input.touchCount > 0) {
				for(int i=0;i<Input.touchCount;i++){
					Touch control_touch = Input.GetTouch(i);	
					if(control_touch.phase ==TouchPhase.Began ){
						
						if(GetComponent<GUITexture>().HitTest(control_touch.position)){						
							
							
							GetComponent<GUITexture>().texture =selectr_texture;
							// The click plays when the touch begins, provided the sound preference
							// is 1.
							play_btn_sound();
						}			
						
					}
					if(control_touch.phase ==TouchPhase.Ended ){	
						// A release acts only if it lands inside the texture and no button has
						// taken the lock. A touch dragged off the button just restores the image.
						if(!is_btn_press && GetComponent<GUITexture>().HitTest(control_touch.position)){
							ActionUp();
						}
						GetComponent<GUITexture>().texture = normal_texture;
					}
				
				}
			}			
			// Only the Rating instance listens for Escape, so one press loads the Quit scene once
			// rather than once per button.
			if(btn==Status.Rating){
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("Quit");
				
			}
			}
		}
		
	public void OnMouseEnter(){
		if (!IsMobile ()) {
				GetComponent<GUITexture>().texture =selectr_texture;
				play_btn_sound();
				
			
		}
		}
	
	public void OnMouseExit(){
		if (!IsMobile ()) {
		
				GetComponent<GUITexture>().texture = normal_texture;
				
				
			
		}
		}
	
	public void OnMouseUp(){
		if(!is_btn_press)
		{
		if (!IsMobile ()) {
				ActionUp();
				
			
		}
		
		}
			
		
		}
		
		/// <summary>
		/// ZIGZAG has no case and does nothing. Back, Rating, MoreGames and HUNTING never set the
		/// lock, so they can fire repeatedly.
		/// </summary>
		public void ActionUp(){
			switch(btn){	
			case Status.Quick_Match :
				
				PlayerPrefs.SetInt("is_Quickmatch",1);				
				is_btn_press=true;
				StartCoroutine(Wait_Quick_Match());
				break;
			case Status.Play_quick_match :
				is_btn_press=true;
				StartCoroutine(Wait_Play_Quick_Match());
				break;
			case Status.Play_tounament :	
				is_btn_press=true;
				PlayerPrefs.SetInt("is_match_start",1);
			    Loaing_window.active=true;
				PlayerPrefs.SetInt("is_Quickmatch",0);
					
				
				// is_tounament_team_set is 0 until set_tounament in PlayMatch stores the groups.
				// With 0 this loads tounament_1, otherwise tounament_2.
				if(PlayerPrefs.GetInt("is_tounament_team_set")==0){
					Application.LoadLevel("tounament_1");
				}
				else
				Application.LoadLevel("tounament_2");
				
				break;
			case Status.Tournament :	
				is_btn_press=true;
				PlayerPrefs.SetInt("is_Quickmatch",0);
				PlayerPrefs.SetInt("is_match_start",1);
				StartCoroutine(Wait_Tournament());				
				break;
			case Status.Back :	
				Loaing_window.active=true;
				Application.LoadLevel("MainMenu");
				break;
			case Status.New_tounament :	
				is_btn_press=true;
				StartCoroutine(Wait_New_tounament());
				break;
			case Status.Setting :
				is_btn_press=true;	
				StartCoroutine(Wait_Setting());
				break;
			case Status.Helps :
				is_btn_press=true;
				StartCoroutine(Wait_Help());
				break;
			case Status.Rating :
				// Opens an external page; no lock is taken and no scene changes.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.game");
				break;
			case Status.MoreGames :
				Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
				break;
			case Status.HUNTING :
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.hunting");
				break;

			}	
		}
		
		/// <summary>
		/// Only the four buttons with a delayed scene change play the exit animations. Find uses
		/// fixed hierarchy paths under MainMenu, so those objects must keep these names.
		/// </summary>
		public void btn_animtions(){
			if(btn==Status.Quick_Match || btn==Status.Tournament || btn==Status.Setting || btn==Status.Helps)
			{
			GameObject.Find("MainMenu/abtn_QuickPlay").GetComponent<Animation>().Play("out_quickplay");
			GameObject.Find("MainMenu/abtn_tournament").GetComponent<Animation>().Play("out_tournametn");
			GameObject.Find("MainMenu/abtn_setting").GetComponent<Animation>().Play("out_setting");
			GameObject.Find("MainMenu/abtn_hellp").GetComponent<Animation>().Play("out_help");
			GameObject.Find("MainMenu/abtn_more").GetComponent<Animation>().Play("out_more");
			}
		}
		
		public bool IsMobile ()
	{
		return Application.platform == RuntimePlatform.Android;
	}
	
	public void reset()
	{
		is_btn_press =false;
	}
	
	
	/// <summary>
	/// The 1.5 s wait lets the exit animation play, and then the loading window shows for 1 s, so
	/// the scene loads 2.5 s after the press.
	/// </summary>
	public IEnumerator Wait_Quick_Match()
	{	
		    btn_animtions();
			
			yield return new WaitForSeconds(1.5f);
			Loaing_window.active=true;
			yield return new WaitForSeconds(1f);
			Application.LoadLevel("Quickplay");		
	}
	
	public IEnumerator Wait_Play_Quick_Match()
	{	
						
			Loaing_window.active=true;
			yield return new WaitForSeconds(2.5f);		
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			yield return new WaitForSeconds(1f);			
			Application.LoadLevel("LoadingScene5");		
			// The coroutine keeps running past LoadLevel in the same step, so these two writes
			// still execute.
			PlayerPrefs.SetInt("is_match_start",1);
			PlayerPrefs.SetInt("is_Quickmatch", 1);
	}
	
	public IEnumerator Wait_Tournament()
	{	
			btn_animtions();
			yield return new WaitForSeconds(1.5f);
			Loaing_window.active=true;
			yield return new WaitForSeconds(1f);			
			// A first tournament visit waits 1 s before and 1 s after an interstitial ad. The
			// already-set path loads tounament_2 with no further wait.
			if(PlayerPrefs.GetInt("is_tounament_team_set")==0){
					yield return new WaitForSeconds(1f);	
					Heyzap.HZInterstitialAd.Show();				
					yield return new WaitForSeconds(1f);	
					Application.LoadLevel("tounament_1");
				}
				else
				Application.LoadLevel("tounament_2");	
	}
	
	/// <summary>
	/// Unlike the other animated paths, the loading window appears before the 1.5 s wait.
	/// </summary>
	public IEnumerator Wait_New_tounament()
	{	
			btn_animtions();	
			Loaing_window.active=true;
			yield return new WaitForSeconds(1.5f);	
			Application.LoadLevel("shop_football");			
			
	}	
	public IEnumerator Wait_Setting()
	{	
			btn_animtions();
			yield return new WaitForSeconds(1.5f);
			Loaing_window.active=true;
			yield return new WaitForSeconds(2f);	
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();		
			yield return new WaitForSeconds(1f);		
			Application.LoadLevel("setting");			
			
	}
	public IEnumerator Wait_Help()
	{	
			btn_animtions();
			yield return new WaitForSeconds(1.5f);
			Loaing_window.active=true;
			yield return new WaitForSeconds(1.5f);
			// The Help path shows its ad through a different ad component than the Setting and
			// Play_quick_match paths.
			TappxManagerUnity.instance.interstitialShow();		
			yield return new WaitForSeconds(0.5f);			
			Application.LoadLevel("Help");			
			
	}
}
