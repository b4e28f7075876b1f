/*
 * Moves a sprite character with keys that depend on which side it is on, angel or devil, and the
 * side is set by touching trigger objects tagged "Angel" or "Devil". Each frame Update rebuilds
 * the key bindings through setKeys, moves the transform at Global.settings.CancerWalkSpeed and
 * flips the sprite. It also switches the attached audio source and the CancerAnimation running
 * flag on or off. OnTriggerEnter switches the side flags, plays a clip and sets the
 * CancerAnimation conversion, money and hit flags.
 */
using UnityEngine;

public class CancerGuy : MonoBehaviour {

	public bool Angel;
	public bool Devil;

	public AudioClip AudioAngel;
	public AudioClip AudioDevil;

	private KeyCode up,down,left,right;
	// Use this for initialization
	void Start () {
		audio.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		// Lower on screen draws in front. For example, y = -1.234 gives order 1234 and y = 2 gives
		// -2000.
		GetComponent<SpriteRenderer>().sortingOrder =(int)Mathf.Round(- transform.position.y * 1000);
		// Clears any velocity the rigidbody picked up, so that position changes come only from the
		// key handling below.
		transform.rigidbody.velocity = Vector3.zero;
				// Runs every frame, so the bindings always follow the current Angel and Devil
				// flags.
				setKeys ();
		// The four keys are checked one after another, so held keys add up to diagonal movement.
		// Opposite keys cancel in position, but the last matching check sets the facing. Up and
		// down also set the facing.
		if (Input.GetKey (up)) {
						transform.position += new Vector3 (0f, Global.settings.CancerWalkSpeed * Time.deltaTime, 0f);		transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				}
				if (Input.GetKey (down)) {
						transform.position -= new Vector3 (0f, Global.settings.CancerWalkSpeed * Time.deltaTime, 0f);
			transform.localScale = new Vector3 (-1.0f, 1.0f, 1.0f);
				}
				if (Input.GetKey (right)) {
						transform.position += new Vector3 (Global.settings.CancerWalkSpeed * Time.deltaTime, 0f, 0f);
			transform.localScale = new Vector3 (1f, 1.0f, 1.0f);
				}
				if (Input.GetKey (left)) {
						transform.position -= new Vector3 (Global.settings.CancerWalkSpeed * Time.deltaTime, 0f, 0f);
			transform.localScale = new Vector3 (-1f, 1.0f, 1.0f);
				}

				// Footstep audio and the run animation stay on only while at least one of the
				// current bindings is held.
				if (Input.GetKey (right) || Input.GetKey (left) || Input.GetKey (down) || Input.GetKey (up)) {
						audio.enabled = true;
			GetComponent<CancerAnimation>().isRunning = true; 
				} else {
						audio.enabled = false;
			GetComponent<CancerAnimation>().isRunning = false;
			}
				
	}


	void OnTriggerEnter(Collider other)
	{
			Debug.Log(other.gameObject.tag);
				if (other.gameObject.tag == "Angel") {
						Angel = true;
						Devil = false;
						AudioSource.PlayClipAtPoint (AudioAngel, transform.position);
			GetComponent<CancerAnimation>().isToAngel  = true;
			GetComponent<CancerAnimation>().isToDevil  = false;
				}
				if (other.gameObject.tag == "Devil") {
						Devil = true;
						Angel = false;
						AudioSource.PlayClipAtPoint (AudioDevil, transform.position);
			GetComponent<CancerAnimation>().isToDevil  = true;
			GetComponent<CancerAnimation>().isToAngel  = false;
				}
				if (other.gameObject.tag == "NPC") {
			// Money is shown only when this character is an angel and the NPC is not yet an angel.
			// The hit check below works the same way for the devil side.
			if(!other.gameObject.GetComponent<NPC>().Angel&& Angel)
				GetComponent<CancerAnimation>().isMoney = true;
			
			if(!other.gameObject.GetComponent<NPC>().Devil && Devil)
				GetComponent<CancerAnimation>().isHit  = true;
		}
		// Refreshes the bindings at once after a side change instead of waiting for the next
		// Update.
		setKeys ();

	}

	/// <summary>
	/// With neither flag set, all four directions map to JoystickButton19. Devil is checked last,
	/// so if both flags were true the arrow keys would win.
	/// </summary>
	private void setKeys(){
		up = KeyCode.JoystickButton19;
		down = KeyCode.JoystickButton19;
		left = KeyCode.JoystickButton19;
		right = KeyCode.JoystickButton19;

		if (Angel) {	
						up = KeyCode.W;
						down = KeyCode.S;
						left = KeyCode.A;
						right = KeyCode.D;
				}	
				if (Devil) {
						up = KeyCode.UpArrow;
						down = KeyCode.DownArrow;
						left = KeyCode.LeftArrow;
						right = KeyCode.RightArrow;
				}


	}


}
