/*
 * Picks this object's sprite every frame. It plays the Spawn sequence while isSpawning is set and
 * the Run frames after that. respawn restarts the spawn sequence, and play and stop switch looping
 * of Run.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {

	
	public Sprite[] Run;
	public Sprite[] Spawn;
	
	
	
	public float run_delay;
	
	
	public bool loop;

	public bool isSpawning = true;
	
	private SpriteRenderer spriteRenderer;
	
	private int counter;
	private float nextFrame;

	private int spawnDelayCounter;
	private int spawnFrame;
	
	
	
	/// <summary>
	/// counter is a 1-based index of the frame shown, and 0 means not started. With three sprites
	/// and a delay of 0.1, frames 1, 2 and 3 each last at least 0.1 seconds. After that it returns
	/// to frame 1 if loop is set, otherwise it stays on frame 3.
	/// </summary>
	private Sprite Animate(Sprite[] Sprites, float delay)
	{		
		
		
		if (counter == 0) {
			nextFrame = Time.time + delay;
			counter++;
		}
		else if (Time.time > nextFrame) {
			if (counter < Sprites.Length) {
				nextFrame = Time.time + delay;
				counter++;
			}
			else if(loop) {
				nextFrame = Time.time + delay;
				counter = 1;
				
			}
			
		}
		
		
		
		
		return Sprites[counter - 1];
	}

	/// <summary>
	/// Counts Update calls, not seconds. With a delay of 2, the frame index moves forward on every
	/// third call.
	/// </summary>
	private Sprite getSpawnSprite()
	{
		Sprite s = null;

		if(spawnDelayCounter < Global.settings.spawnAnimationFrameDelay)
		{
			spawnDelayCounter = spawnDelayCounter +1;
		}
		else{
			spawnDelayCounter = 0;
			spawnFrame = spawnFrame +1;
		}

		// Stepping past the end of Spawn throws. The catch resets the sequence, ends spawning and
		// returns null for that one frame.
		try{
			s = Spawn [spawnFrame];
		}
		catch(System.Exception)
		{
			spawnFrame = 0;
			isSpawning  = false;
		}

		return s;
	}
	
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();  
	}
	
	// Update is called once per frame
	void Update () {
				if (isSpawning) {
						spriteRenderer.sprite = getSpawnSprite ();
				} 
				else {
						spriteRenderer.sprite = Animate (Run, run_delay);
				}
	}
	
	public void play(){
		loop = true;
	}
	
	public void stop(){
		loop = false;
	}

	public void respawn(){
		isSpawning = true;
	}
}
