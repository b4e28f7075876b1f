/*
 * Keeps an NPC's side and changes it when the cancer-tagged character collides with it. A change
 * swaps the sprite and plays a money or punch clip. The sorting order is set once in Start from
 * the y position.
 */
using UnityEngine;

public class NPC : MonoBehaviour {

	public Sprite happy;
	public Sprite down;

	public bool Angel;
	public bool Devil; 



	public AudioClip punch;
	public AudioClip money;


	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().sortingOrder = (int)Mathf.Round(- transform.position.y * 1000);

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter(Collision col)
	{
				if (col.gameObject.tag == "Cancer") {
						// The !Angel and !Devil checks make a repeat touch from the same side do
						// nothing, so the sound plays only on a real change.
						if (col.gameObject.GetComponent<CancerGuy> ().Angel && !Angel) {
								GetComponent<SpriteRenderer> ().sprite = happy;
								Angel = true;
								Devil = false;

						AudioSource.PlayClipAtPoint(money, transform.position);
						}
						if (col.gameObject.GetComponent<CancerGuy> ().Devil && !Devil) {
								GetComponent<SpriteRenderer> ().sprite = down;
								Angel = false;
								Devil = true;
							AudioSource.PlayClipAtPoint(punch, transform.position);

						}
				}
		}
}
