/*
 * Holds the scene settings and runs the match clock. Start publishes the instance to
 * Global.settings, which other scripts read in their Update, and links the two players' Movement
 * scripts as each other's opponents. Update shows the whole seconds left and ends the match at
 * zero by counting NPC sides. Escape quits on its second press.
 */
using UnityEngine;
using UnityEngine.UI;


public class Settings : MonoBehaviour  {

	
	public float GhostWalkSpeed;
	public float CancerWalkSpeed;

	public GameObject PlayerDevil;
	public GameObject PlayerAngel;

	public Transform DevilSpawn;
	public Transform AngelSpawn;

	public Movement PlayerDevilScript;
	public Movement PlayerAngelScript;
	
	public float animationFrameDelay;
	public float spawnAnimationFrameDelay;


	public Text Timer;
	public int PlayDuration;

	private bool exit;

	private float StartTime;
	private float EndTime;
	private float CurrentTime;
	// Use this for initialization
	void Start () {
		Global.settings = this;

		PlayerDevilScript = PlayerDevil.GetComponent<Movement> ();
		PlayerAngelScript = PlayerAngel.GetComponent<Movement> ();

		PlayerDevilScript.OpponentScript = PlayerAngelScript;
		PlayerAngelScript.OpponentScript = PlayerDevilScript;

		StartTime = Time.time;
		CurrentTime = Time.time;
		EndTime = Time.time + PlayDuration;

	}
	
	// Update is called once per frame
	void Update () {
		// Time left is PlayDuration minus time since Start. With 60 and 12.7 seconds gone this
		// gives 47.3, shown as 47.
		CurrentTime = PlayDuration - Time.time  + StartTime;
		Timer.text =  ((int)CurrentTime).ToString();


		if (CurrentTime <= 0) 
		{
			endGame();		
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			Debug.Log("exit"+exit);
			// The first Escape only sets exit, and a later press quits.
			if(exit)
				Application.Quit();
			exit = true;
		}
	}

	void endGame(){
		int AWins = 0;
		int DWins =0;
		NPC script;

		foreach(GameObject next in GameObject.FindGameObjectsWithTag("NPC"))
		{
			script = next.GetComponent<NPC>();
			if(script.Angel){AWins++;}
			if(script.Devil){DWins++;}
		}
		Debug.Log ("Angel:" +AWins +"Devil:" +DWins);
		// An NPC with neither flag set counts for no side. Equal totals load "BoothWin".
		if (AWins > DWins) {
						Application.LoadLevel("AngelWins");
				}

		if (AWins < DWins) {
			Application.LoadLevel("DevilWins");
		}

		if (AWins == DWins) {
			Application.LoadLevel("BoothWin");
		}
	}
}
