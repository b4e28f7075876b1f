/*
 * Drives a player character with named input axes unless it is currently the cancer guy. It clamps
 * the character's local position to a fixed rectangle and faces it left while the horizontal axis
 * is negative. On touching an object tagged "Cancer", it moves to its own side's spawn point, then
 * activates the opponent and deactivates itself. It also swaps the isCancerGuy flags so the
 * opponent takes over and replays its spawn animation. Opponent must reference the other player,
 * and Settings.Start fills OpponentScript.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	public bool isCancerGuy;

	public string HorizontalAxis;
	public string VerticalAxis;

	public GameObject Opponent;
	public Movement OpponentScript;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		if(!isCancerGuy)
		{
			transform.Translate (new Vector3(Input.GetAxis(HorizontalAxis) *Global.settings.GhostWalkSpeed *Time.deltaTime, 
			                                  Input.GetAxis(VerticalAxis) *Global.settings.GhostWalkSpeed *Time.deltaTime, 0f));
		}
		// A coordinate that passes ±6.5 on x or ±3.7 on y is pulled just inside, for example x =
		// 6.7 becomes 6.49. Z is forced to 0.
		if (transform.localPosition.x > 6.5f) {
						transform.localPosition = new Vector3 (6.49f, transform.localPosition.y, 0f);
				} else if (transform.localPosition.x < -6.5f) {
						transform.localPosition = new Vector3 (-6.49f, transform.localPosition.y, 0f);
				}
				if (transform.localPosition.y > 3.7f) {
						transform.localPosition = new Vector3 (transform.localPosition.x, 3.69f, 0f);
				} else if (transform.localPosition.y < -3.7f) {
						transform.localPosition = new Vector3 (transform.localPosition.x, -3.69f, 0f);
				}
		// Runs even while isCancerGuy is set, so the axis still flips the sprite then.
		if (Input.GetAxis (HorizontalAxis) < 0) {
						transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		} else {
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				}
	}

	public void respawn(){
		GetComponent<PlayerAnimation> ().respawn ();
				Debug.Log ("Respawn" + tag);
	}

	public void OnTriggerEnter(Collider other)
	{
				// The spawn point is picked by this object's own tag, and a tag other than Angel
				// or Devil leaves the position unchanged.
				if (other.tag == "Cancer") {
						if (tag == "Angel") {
								transform.position = Global.settings.AngelSpawn.position;
						} else if (tag == "Devil") {
								transform.position = Global.settings.DevilSpawn.position;
						}
						Opponent.gameObject.SetActive (true);
						gameObject.SetActive (false);
						isCancerGuy = true;
						OpponentScript.isCancerGuy = false;
						OpponentScript.respawn ();
						gameObject.SetActive (false);
				}


		}

}
