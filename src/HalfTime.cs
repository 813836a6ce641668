/*
 * Fills the half-time screen once at start: both flag textures come from the saved team numbers,
 * and both score labels come from the stored local and visiting scores.
 */
using UnityEngine;

public class HalfTime : MonoBehaviour {
		
		public GUITexture flag_player;
		public GUITexture flag_opponent;		
		public Texture2D[] flag_texture;
		public string[] name_flag;		
		public GUIText text_player;
		public GUIText text_oponent;
		
		public	void Start ()
		{
		

			// A missing preference key reads as 0, so the first texture is used.
			flag_player.texture=flag_texture[PlayerPrefs.GetInt("flag_player_no")];
			flag_opponent.texture=flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
			
			text_player.text = PlayerPrefs.GetInt("ScoreLocal").ToString();
			text_oponent.text = PlayerPrefs.GetInt("ScoreVisit").ToString();
				
		}
	}
