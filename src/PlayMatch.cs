/*
 * Runs one button on the match-setup screens, chosen by btn. Touch or mouse highlights it and
 * plays a click, and a release calls ActionUp, which sets match preferences and loads a scene.
 * Play_Status first calls set_tounament, which draws four distinct team numbers from 0 to 7 that
 * all differ from the player's. It stores them as group_t_0 to group_t_3 and marks the tournament
 * as set at stage 0. Play_Tmatch runs a coroutine that shows the loading window and an ad before
 * loading the match.
 */
using UnityEngine;
using System.Collections;

public class PlayMatch : MonoBehaviour {
		public Texture2D normal_texture;
		public Texture2D selectr_texture;
		
		public AudioClip btn_sound;
		
		public Statuss btn = new Statuss();
		public GameObject Loaing_window;

		/// <summary>
		/// Static, so all PlayMatch instances share it; Start and set_tounament both reload it from
		/// preferences.
		/// </summary>
		static int flag_player_no=0;

		public enum Statuss
		{
			Play_quick_match,
			Play_Status,
			Play_Tmatch,
			Play_Qmatch,
			Back,
			New_tounament
		}
			
			
		void Start () {

            flag_player_no = PlayerPrefs.GetInt("flag_player_no");
				}
		
		void set_tounament(){
						
			int n0=0;
			int n1=0;
			int n2=0;
			int n3=0;
		
		    flag_player_no=PlayerPrefs.GetInt("flag_player_no");

		
			// The integer Random.Range excludes its upper bound, so draws fall in 0 to 7, and the
			// player's own number is redrawn until avoided.
			n0= Random.Range(0,8);
			while(flag_player_no==n0)
				n0= Random.Range(0,8);
			
			// n1 to n3 start at 0 and are only redrawn while 0 collides, so 0 is kept whenever it
			// is free. For example, player 3 and n0 5 leave n1 at 0.
			while(flag_player_no==n1 || n0==n1)
				n1= Random.Range(0,8);
			
			while(flag_player_no==n2 || (n2==n0 || n2==n1))
				n2= Random.Range(0,8);
			
			// At most four numbers are excluded here, leaving at least four free choices, so each
			// loop ends as long as the player's number lies in 0 to 7.
			while(flag_player_no==n3 || (n3==n0 || ( n3==n1 || n3==n2) ))
				n3= Random.Range(0,8);
			
			
			
			Debug.Log("  p1="+n0+"  p2="+n1+"  p3="+n2+"  p4="+n3+"  "+flag_player_no);

			PlayerPrefs.SetInt("group_t_"+0,n0);
			PlayerPrefs.SetInt("group_t_"+1,n1);
			PlayerPrefs.SetInt("group_t_"+2,n2);
			PlayerPrefs.SetInt("group_t_"+3,n3);
		
			// Setting this flag makes MainMenu load tounament_2 instead of tounament_1, and stage
			// 0 restarts the progression that NextHalf advances.
			PlayerPrefs.SetInt("is_tounament_team_set",1);
			PlayerPrefs.SetInt("tounament_status",0);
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
						if(GetComponent<GUITexture>().HitTest(control_touch.position)){
							ActionUp();
						}				
						GetComponent<GUITexture>().texture = normal_texture;
					}
				
				}
			}			
			
				// Only the Play_quick_match instance handles Escape, so one press quits once.
				if(btn==Statuss.Play_quick_match)
			{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				
				Application.Quit();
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
			case Statuss.Play_quick_match :
				Loaing_window.active=true;
				Application.LoadLevel("LoadingScene5");
				// These writes come after LoadLevel and still run within this call.
				PlayerPrefs.SetInt("is_tournament",0);
				PlayerPrefs.SetInt("is_match_start",1);
				break;
			case Statuss.Play_Status :
				set_tounament();
				Loaing_window.active=true;
				Application.LoadLevel("tounament_2");
				break;
			case Statuss.Play_Tmatch :					
				StartCoroutine(Wait_TMatch());
				break;
			case Statuss.Play_Qmatch :	
				Loaing_window.active=true;
				PlayerPrefs.SetInt("is_tournament",0);
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("LoadingScene5");
				break;
			case Statuss.Back :	
				Loaing_window.active=true;
				Application.LoadLevel("MainMenu");
				break;
			case Statuss.New_tounament :	
				// Shows an ad, clears the set flag and the stage, then reloads tounament_1.
				TappxManagerUnity.instance.interstitialShow();	
				PlayerPrefs.SetInt("is_tounament_team_set",0);
				PlayerPrefs.SetInt("tounament_status",0);
				Application.LoadLevel("tounament_1");
				break;
			
			}	
		}	
		
		public IEnumerator Wait_TMatch()
	{	
						
			Loaing_window.active=true;
			yield return new WaitForSeconds(2.5f);		
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			yield return new WaitForSeconds(1f);		
			// Tournament matches from this path store is_tournament 2, while the quick-match paths
			// store 0.
			PlayerPrefs.SetInt("is_tournament",2);	
			PlayerPrefs.SetInt("is_match_start",1);
			Application.LoadLevel("LoadingScene5");		
		
	}
		bool IsMobile ()
	{
		return Application.platform == RuntimePlatform.Android;
	}
	
}
