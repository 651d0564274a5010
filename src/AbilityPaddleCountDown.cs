/*
 * Drives a cooldown mask image from static state kept on PowerUps. Each frame the mask shows or
 * hides with PowerUps.darkMask and, while shown, fills by the fraction of the PowerUps cooldown
 * still left.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityPaddleCountDown : MonoBehaviour {


	public Image darkMask;

	static bool firstTime = true;
	public static float nextReadyTimep;
	public static float coolDownTimeLeftp;
	public float abilityDuration = 60;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		bool coolDown = Time.time > nextReadyTimep;

		if (PowerUps.darkMask == false) {
			darkMask.enabled = false;
		} else {
			darkMask.enabled = true;
		
			// For example, 15 seconds left of a 60-second duration gives a fill amount of 0.25.
			this.darkMask.fillAmount = (PowerUps.coolDownTimeLeftp) / (PowerUps.abilityDuration);
		}
	}

	void CoolDown()
	{

		coolDownTimeLeftp -= Time.deltaTime;
		this.darkMask.fillAmount = (coolDownTimeLeftp) / abilityDuration;
	}

	public void GunsFired()
	{
		nextReadyTimep = abilityDuration + Time.time;
		coolDownTimeLeftp = abilityDuration;
		darkMask.enabled = true;
	}
}
