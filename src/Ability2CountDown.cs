using UnityEngine;
using UnityEngine.UI;

public class Ability2CountDown : MonoBehaviour {


	public Image darkMask;

	/// <summary>
	/// Only the first Start begins a cooldown; later instances and scene loads keep the running one.
	/// </summary>
	static bool firstTime = true;
	/// <summary>
	/// Static, so every instance and scene reload shares one cooldown.
	/// </summary>
	public static float nextReadyTime;
	public static float coolDownTimeLeft;
	public float abilityDuration = 60;

	// Use this for initialization
	void Start () {
		if(firstTime)
		{
			firstTime = false;
			GunsFired ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		bool coolDown = Time.time > nextReadyTime;

		if (coolDown) {
			darkMask.enabled = false;

		} else {
			CoolDown ();
		}

	}

	void CoolDown()
	{
		
		coolDownTimeLeft -= Time.deltaTime;
		// Fill drains from 1 to 0; with the default 60 seconds, 15 seconds left gives 0.25.
		this.darkMask.fillAmount = (coolDownTimeLeft) / abilityDuration;
	}

	public void GunsFired()
	{
		nextReadyTime = abilityDuration + Time.time;
		coolDownTimeLeft = abilityDuration;
		darkMask.enabled = true;
	}
}
