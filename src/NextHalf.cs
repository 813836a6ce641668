/*
 * Builds the end-of-match screen. Start shows both flags and the stored scores. winner writes the
 * result text and the static is_player_winer, and manage_window then reads that flag to choose
 * between the Next and Replay buttons. In tournament mode, manage_window also advances or resets
 * the saved tournament_status, so winner must run first.
 */
using UnityEngine;

public class NextHalf : MonoBehaviour {

    /// <summary>
    /// Static and initialised to true; winner overwrites it on each Start, and a draw counts as not
    /// winning.
    /// </summary>
    public static bool is_player_winer = true;

	public GUITexture flag_player;
	public GUITexture flag_opponent;
	
	
	public Texture2D[] flag_texture;
	public string[] name_flag;
	
	public GUIText text_status;
	public GUIText text_player;
	public GUIText text_oponent;

    public GameObject gameover_window;
    public GameObject next_btn;
    public GameObject replay_btn;




    public	void Start ()
	{

		flag_player.texture=flag_texture[PlayerPrefs.GetInt("flag_player_no")];
		flag_opponent.texture=flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
		
		
		text_player.text = PlayerPrefs.GetInt("ScoreLocal").ToString();
		text_oponent.text = PlayerPrefs.GetInt("ScoreVisit").ToString();
		
		
		winner();
        manage_window();
	}

	public void winner(){
		if(PlayerPrefs.GetInt("ScoreLocal")>PlayerPrefs.GetInt("ScoreVisit")){
			// The winning side's name is taken from name_flag, indexed by that side's saved team
			// number.
			text_status.text =name_flag[PlayerPrefs.GetInt("flag_player_no")]+"  Won the Match !";
            is_player_winer = true;
		}
		else if(PlayerPrefs.GetInt("ScoreLocal")<PlayerPrefs.GetInt("ScoreVisit")){
			text_status.text =name_flag[PlayerPrefs.GetInt("flag_oplayer_no")]+"  Won the Match !";
            is_player_winer = false;
		}
		else
		{
			text_status.text ="Match Draw !";
            is_player_winer = false;
		}
	}

    public void manage_window()
    {
        // Quick matches always end on Replay and never change tournament progress.
        if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
        {
            gameover_window.active = true;
            replay_btn.active = true;
            next_btn.active = false;
        }
        else if (is_player_winer)
        {
            // A win at stage 0, 1 or 2 advances, and stage 3 or more ends the tournament. For
            // example, status 2 with a win shows Next and stores 3, while status 3 with a win
            // shows Replay and resets to 0.
            if (PlayerPrefs.GetInt("tounament_status") <= 2)
            {
                gameover_window.active = true;
                replay_btn.active = false;
                next_btn.active = true;
                PlayerPrefs.SetInt("tounament_status", PlayerPrefs.GetInt("tounament_status") + 1);
            }
            else
            {
                gameover_window.active = true;
                replay_btn.active = true;
                next_btn.active = false;
                PlayerPrefs.SetInt("tounament_status", 0);
                // Clearing is_tounament_team_set makes MainMenu send the next tournament start to
                // tounament_1.
                PlayerPrefs.SetInt("is_tounament_team_set", 0);
            }
        }
        else
        {
            // A loss or draw advances only from stage 0. At stage 1 or later it ends the
            // tournament: status 1 with a draw shows Replay and resets to 0.
            if (PlayerPrefs.GetInt("tounament_status") <= 0)
            {
                gameover_window.active = true;
                replay_btn.active = false;
                next_btn.active = true;
                PlayerPrefs.SetInt("tounament_status", PlayerPrefs.GetInt("tounament_status") + 1);
            }
            else
            {
                gameover_window.active = true;
                replay_btn.active = true;
                next_btn.active = false;
                 PlayerPrefs.SetInt("tounament_status", 0);
                 PlayerPrefs.SetInt("is_tounament_team_set", 0);
            }
        }
    }


}
