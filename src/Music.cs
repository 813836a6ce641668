/*
 * Starts or stops this object's audio source once, at start, according to the sound preference. A
 * missing key reads as 0 and stops it, and a later change to the preference has no effect until
 * Start runs again.
 */
using UnityEngine;

public class Music : MonoBehaviour{

	// Use this for initialization
	void Start () {
		musiconoff();
	}
	
	
    void musiconoff()
	{
		if(PlayerPrefs.GetInt("sound")==1){
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
				
	}
}
