using UnityEngine;
using System.Collections;

public class paw_control : MonoBehaviour {

	public Transform leftPaw;
	public Transform rightPaw;

	//The boolean to indicate whether the paw is moving or not
	public bool pawIsMoving;

	public Animation animationSide;
	public bool animating;

	public GameObject objFace;
	public int swipeSpeed;
	public GameObject objGameController;
	coin_counter scriptCoinCounter;

	public AudioSource audPawSide;
	// Use this for initialization
	void Start () {
		scriptCoinCounter = objGameController.GetComponent<coin_counter>();
		animationSide = GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each run does one pass. While the animation plays the sound is played, then the routine
	/// waits 30% of the clip before paws move. Once the animation stops the paws reset.
	/// </summary>
	IEnumerator CheckPawSideMove(){
		if (scriptCoinCounter.isDemonActive) {
			animating = animationSide.IsPlaying ("side");
			if (!pawIsMoving && animating) {
				audPawSide.Play ();
				yield return new WaitForSeconds (animationSide.clip.length * 0.3f);
				pawIsMoving = true;
			} else if (animating) {
				PawSideMove ();
			} else if (!animating) {
				ResetPaw ();
			}
		}
	}

	void PawSideMove(){
		leftPaw.gameObject.active = true; //control signal
		// Scaled by deltaTime, so swipeSpeed is degrees per second. The right paw turns the
		// opposite way.
		leftPaw.Rotate(swipeSpeed *Vector3.up*Time.deltaTime); //Fast version
		
		rightPaw.gameObject.active = true;
		rightPaw.Rotate (- swipeSpeed *Vector3.up*Time.deltaTime); //Vector3.up = (0, 1, 0), means around y-axis
	}

	void ResetPaw(){
		//Reset to the parepare posture
		leftPaw.rotation = Quaternion.LookRotation(new Vector3(0,0,1 ));
		rightPaw.rotation = Quaternion.LookRotation(new Vector3(0,0,1 ));
		leftPaw.gameObject.active = false;
		rightPaw.gameObject.active = false;
		pawIsMoving = false;
		// Clearing this stops further passes from doing anything until the demon is active again.
		scriptCoinCounter.isDemonActive = false;
	}
}
