/*
 * Each player toggles ready with their own key, and a sprite is shown while that player is ready.
 * When both are ready at once, nextScene loads. Escape quits on its second press.
 */
using UnityEngine;

public class titlescreen : MonoBehaviour {

	public string nextScene;

	public KeyCode angel;
	public KeyCode devil;

	private bool readyAngel;
	private bool readyDevil;
	private bool exit;

	public SpriteRenderer showAngel;
	public SpriteRenderer showDevil;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (angel)) {
						readyAngel = !readyAngel;
						if (readyAngel) {
								showAngel.enabled = true;
						} else {
				showAngel.enabled = false;
						}
				}
		if (Input.GetKeyDown (devil)) {
			readyDevil = !readyDevil;
			if (readyDevil) {
				showDevil.enabled = true;
			} else {
				showDevil.enabled = false;
			}
		}


		// Checked every frame, so pressing a key again before the other player is ready takes that
		// player back out.
		if (readyAngel && readyDevil) {
						Application.LoadLevel (nextScene);
				}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			Debug.Log("exit"+exit);
			if(exit)
				Application.Quit();
			exit = true;
		}
	}
}
