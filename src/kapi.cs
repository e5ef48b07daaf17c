/*
 * A door that eases its local rotation toward an open or closed Euler angle each frame, using hiz
 * to open and hiz2 to close. kapiOynat, called by Raycast on a click, flips the state and plays
 * the current sound.
 */
using UnityEngine;

public class kapi : MonoBehaviour {

	public bool acik;
	public float acikx;
	public float kapalix;
	public float aciky;
	public float kapaliy;
	public float acikz;
	public float kapaliz;
	public float hiz;
	public float hiz2;
	public bool isLocked;
	public AudioClip acilses;
	public AudioClip kapanses;
	public AudioSource thisobject;
	public void kapiOynat()
	{
		acik = !acik;
		thisobject.Play ();
		// After playing the opening clip it switches to the closing one, and otherwise to the
		// opening one, so the sounds alternate.
		if (thisobject.clip == acilses) {
			thisobject.clip = kapanses;
		}else{
			GetComponent<AudioSource>().clip = acilses;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (acik == true) {
			// Each frame moves a fixed share of the remaining angle, so the door slows as it nears
			// the target.
			Quaternion acikAci = Quaternion.Euler(acikx,aciky,acikz);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, acikAci, hiz * Time.deltaTime);
		} else {
			Quaternion kapaliAci = Quaternion.Euler(kapalix,kapaliy,kapaliz);
			transform.localRotation = Quaternion.Slerp (transform.localRotation, kapaliAci, hiz2 * Time.deltaTime);
		}
	}
}
