using UnityEngine;

public class EndIntro : MonoBehaviour {

	public Sprite last;
	public string nextScene;
	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {

		// Sprites are compared by reference. The scene loads once another component shows last.
		if (spriteRenderer.sprite == last) {
			Application.LoadLevel(nextScene);
		}
	}
}
