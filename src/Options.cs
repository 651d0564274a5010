/*
 * Runs the options screen. On Start it totals the saved level scores and shows the total. Each
 * frame it shows the on or off button for sound effects and for music, matching the flags in
 * GameControl. The two switch methods change a flag, set the matching exposed volume on the audio
 * mixer, and swap the buttons.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine;
public class Options: MonoBehaviour {

	private int tScore;
	public GameObject bSFXOn;
	public GameObject bSFXOff;
	public GameObject bMusicOn;
	public GameObject bMusicOff;
	public AudioMixer SFX;
	public UnityEngine.UI.Text mScore;
	public bool test = true;
	float adOn;
	/// <summary>
	/// adOn is left at 0 dB, which is the mixer's unchanged level. -80 dB is the lowest mixer
	/// level, so off means silent.
	/// </summary>
	float adOff = -80f;


	void Start()
	{
		// This sums level scores at indexes 0 to 199, so lvlScore must have at least 200 entries.
		for (int i = 0; i <= 199; i++)
		{
			tScore += SavedScore.score.lvlScore[i];
		}
		mScore = GameObject.Find ("mScore").GetComponent<UnityEngine.UI.Text> ();
		mScore.text = tScore.ToString();

		
	}

	void Update()
	{
		if (GameControl.control.sfxOn)
		{
			bSFXOn.SetActive (true);
			bSFXOff.SetActive (false);
		} else {
			bSFXOn.SetActive (false);
			bSFXOff.SetActive (true);
		}


		if (GameControl.control.musicOn)
		{
			bMusicOn.SetActive (true);
			bMusicOff.SetActive (false);
		} else {
			bMusicOn.SetActive (false);
			bMusicOff.SetActive (true);
		}




	}

	public void SFXSwitch(bool on)
	{

		if(on)
		{
			GameControl.control.sfxOn = true;
		
			// "SFX" and "Music" are exposed parameter names on the same mixer. Both switches
			// therefore use the one AudioMixer field.
			SFX.SetFloat ("SFX", adOn);
			bSFXOn.SetActive (true);
			bSFXOff.SetActive (false);
		}else 
		{
			GameControl.control.sfxOn = false;
		
			SFX.SetFloat ("SFX", adOff);
			bSFXOn.SetActive (false);
			bSFXOff.SetActive (true);		}
	}

	public void MusicSwitch(bool on)
	{

		if( on)
		{
			GameControl.control.musicOn = true;
		
			SFX.SetFloat ("Music", adOn);
			bMusicOn.SetActive (true);
			bMusicOff.SetActive (false);

		}else{
			GameControl.control.musicOn = false;
		
	
			SFX.SetFloat ("Music", adOff);
			bMusicOn.SetActive (false);
			bMusicOff.SetActive (true);}
	}
}
