using UnityEngine;

/// <summary>
/// Moves to nextScene once this object's audio has finished.
/// </summary>
public class EndSound : MonoBehaviour {

	public string nextScene;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Also true if the clip never started, so the scene then changes at once.
		if(!audio.isPlaying)
		{
			Application.LoadLevel(nextScene);
		}
	}
}
