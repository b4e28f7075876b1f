using UnityEngine;

/// <summary>
/// Skips to nextScene by key, ignored for the first second.
/// </summary>
public class Skip : MonoBehaviour {

	public string nextScene;
	public KeyCode skip;


	
	private bool exit;
	private float startTime;


	// Use this for initialization
	void Start () {
	startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The 1 s guard keeps a key press from the previous screen from skipping this one straight
		// away.
		if(Input.GetKeyDown(skip) && Time.time - startTime >1)
		{
			Application.LoadLevel(nextScene);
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
