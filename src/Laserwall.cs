using UnityEngine;

/// <summary>
/// Sizes the laser's particle systems; the lengthScale and startSize values are reapplied every
/// frame so changes made in the Inspector show up immediately.
/// </summary>
public class Laserwall : MonoBehaviour
{

	[SerializeField] private GameObject laser_add;
	[SerializeField] private GameObject laser_alpha;
	public float length = 500.0f;   //Length of laser
	public float width = 0.1f;   //width of laster
	public float OvarAll_Size = 1; //overall size control

	[SerializeField] private GameObject trf_scaleController;
	public GameObject hit_effect; //Hit effect appear on hitpoint

	// Use this for initialization
	void Start () {

		//Scale control
		if (trf_scaleController) trf_scaleController.transform.localScale = new Vector3(OvarAll_Size, OvarAll_Size, OvarAll_Size);

		//Stucture Line(back)
		if (laser_add)
        {
            var main = laser_add.GetComponent<ParticleSystem>().main;
            main.startSize = width;
        }

		//Function Line(forward)
		if (laser_alpha){
            var main = laser_alpha.GetComponent<ParticleSystem>().main;
            main.startSize = width;
        }

		//Particle Length control
		if (laser_add) laser_add.GetComponent<ParticleSystemRenderer>().lengthScale = length / width / 10;
		// lengthScale stretches each particle relative to its size, so dividing by width keeps the
		// visible length fixed. With length 500 and width 0.1, the scale is 500.
		if (laser_alpha) laser_alpha.GetComponent<ParticleSystemRenderer>().lengthScale = length / width / 10;
		}
	
	// Update is called once per frame
	void Update () {

		//Scale_control
		if (trf_scaleController) trf_scaleController.transform.localScale = new Vector3(OvarAll_Size, OvarAll_Size, OvarAll_Size);

		//Append of laser
		//As ParticleSystemParent Length
		if (laser_add)
            laser_add.GetComponent<ParticleSystemRenderer>().lengthScale = length / width / 10;
        if (laser_alpha)
            laser_alpha.GetComponent<ParticleSystemRenderer>().lengthScale = length / width / 10;

		//Thickness
		if (laser_add)
        {
            var main = laser_add.GetComponent<ParticleSystem>().main;
            main.startSize = width * 1f;
        }

        if (laser_alpha)
        {
            var main = laser_alpha.GetComponent<ParticleSystem>().main;
            main.startSize = width * 1f;


        }

    }
}
