/*
 * Drives the runner. Update shows the x distance as the score, treats a fall below y -4 as game
 * over, and records taps. FixedUpdate pushes the body forward and turns a recorded tap into a
 * first or second jump, depending on the Animator state. Each jump plays a sound, sets the
 * vertical speed and starts GroundCheck, which waits until a downward raycast hits before
 * resetting jumpCount. The camera keeps its starting offset from the player and follows only along
 * x.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerRun : MonoBehaviour {

	public float pow ;
	public float maxspeed;
	public float jumpspeed;
	private bool jump ;

	private Animator anim;
	private AudioSource  audio;
	public AudioClip  jumpSound;
	public AudioClip  landSound;

	public Text scoreText;

	private Transform mycamera;
	private Vector3 cameraDistance;

	private IEnumerator groundCheck;


	public Result result;


	void Start () {
		audio = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		mycamera = Camera.main.transform;
		cameraDistance = mycamera.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 position = transform.position;
		scoreText.text = ((int)position.x).ToString()+ "M";

		// Past y -4 the score is handed to Result and this script disables itself, so Update stops
		// and the check fires once.
		if (position.y <= -4.0f) {
			mycamera.GetComponent<CameraControl>().SendMessage("StartCoroutine","GameOver");
			result.score = (int)position.x;
			this.enabled = false;
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			jump = true;
		}
		mycamera.position = cameraDistance + Vector3.right * position.x;
	}


	void FixedUpdate () {

		Vector3 velocity = rigidbody.velocity;

		AnimatorStateInfo info =  anim.GetCurrentAnimatorStateInfo(0);

		if ( info.IsName("Base Layer.Run") && velocity.x < maxspeed) {
			rigidbody.AddForce( Vector3.right * pow);
			anim.SetFloat("speed", velocity.x );
		}
		
		if (jump) {
			jump=false;
			if (info.IsName("Base Layer.Run")){
				anim.SetInteger("jumpCount",1);
				Jump();
				return;

			}else if (info.IsName("Base Layer.jump1") || info.IsName("Base Layer.fall1") ){
				// A second jump stops the first jump's pending GroundCheck, so that coroutine
				// cannot reset jumpCount while still in the air.
				if (groundCheck != null) {
					StopCoroutine( groundCheck);
				}
				anim.SetInteger("jumpCount",2);
				Jump();
				return;
			}
		}
		
		anim.SetFloat ("upspeed", velocity.y);

	}


	void Jump(){
		AudioSource.PlayClipAtPoint( jumpSound ,transform.position);
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, jumpspeed, 0);
		groundCheck = GroundCheck ();
		StartCoroutine (groundCheck);
	}

	IEnumerator GroundCheck(){
		yield return new WaitForSeconds (0.5f);
		while (!Physics.Raycast (transform.position +Vector3.up, Vector3.down, 1.3f)) {
			yield return null;
		}
		AudioSource.PlayClipAtPoint( landSound ,transform.position);
		anim.SetInteger("jumpCount",0);
	}

	
	//足音のためのメソッド
	void Step(){
		audio.Play ();
	}
}
