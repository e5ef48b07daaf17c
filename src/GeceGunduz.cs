/*
 * Applies day or night every frame from isMorning, setting the skybox and which sun or moon object
 * and post-processing object is active. Because it runs every frame, other scripts switch the
 * scene just by setting the flag.
 */
using UnityEngine;

public class GeceGunduz : MonoBehaviour {

	public bool isMorning;
	public Material GunduzMat;
	public Material GeceMat;
	public GameObject Gunes;
	public GameObject Ay;
	public GameObject GunduzPPV;
	public GameObject GecePPV;

	void Update () {
		if (isMorning == true) {
			RenderSettings.skybox = GunduzMat;
			Gunes.SetActive(true);
			Ay.SetActive(false);
			GunduzPPV.SetActive(true);
			GecePPV.SetActive(false);
		} else {
			RenderSettings.skybox = GeceMat;
			Gunes.SetActive(false);
			Ay.SetActive(true);
			GecePPV.SetActive(true);
			GunduzPPV.SetActive(false);
		}
	}
}
