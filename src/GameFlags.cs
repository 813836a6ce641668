/*
 * Shows the saved flag and name of either the player's or the opponent's team, chosen by
 * is_player_team. The stored team number is the index into both arrays, and a missing key reads as
 * 0.
 */
using UnityEngine;

public class GameFlags : MonoBehaviour {
	
	public Texture2D[] Flag;
	int teamno;
	public GUIText text_gui;
    public string[] name_;
	
	public bool is_player_team=true;
	// Use this for initialization
	void Start () {
		if(is_player_team){
			teamno=PlayerPrefs.GetInt("flag_player_no");
		}
		else
		{			
			teamno=PlayerPrefs.GetInt("flag_oplayer_no");

		}

		text_gui.text = name_[teamno];
		GetComponent<GUITexture>().texture =Flag[teamno];
	}

}
