/*
 * Plays sprite sequences on the attached SpriteRenderer, each started by setting its public flag.
 * Run steps by elapsed seconds and loops, while the others step after a count of Update calls and
 * clear their own flag after their last sprite. Update calls every active getter in turn, so all
 * active sequences advance, but the last one checked sets the shown sprite.
 */
using UnityEngine;

public class CancerAnimation : MonoBehaviour {

	public Sprite[] RunSprites;
	/// <summary>
	/// Seconds each run sprite stays shown, measured against Time.time.
	/// </summary>
	public float run_delay;
	public bool isRunning;
	
	public Sprite[] SpawnSprites;
	/// <summary>
	/// Counted in Update calls, not seconds. With 5, the first sprite shows for 5 calls and each
	/// later one for 6.
	/// </summary>
	public int spawnAnimationFrameDelay = 5;
	public bool isSpawning;
	int spawnDelayCounter;
	int spawnFrame;

	public Sprite[] MoneySprites;
	public int MoneyAnimationFrameDelay = 5;
	public bool isMoney;
	int MoneyDelayCounter;
	int MoneyFrame;

	public Sprite[] HitSprites;
	public int HitAnimationFrameDelay = 5;
	public bool isHit;
	int HitDelayCounter;
	int HitFrame;
	
	public Sprite[] ToAngelSprites;
	public int ToAngelAnimationFrameDelay = 5;
	public bool isToAngel;
	int ToAngelDelayCounter;
	int ToAngelFrame;

	public Sprite[] ToDevilSprites;
	public int ToDevilAnimationFrameDelay = 5;
	public bool isToDevil;
	int ToDevilDelayCounter;
	int ToDevilFrame;
	
	SpriteRenderer spriteRenderer;
	
	int counter;
	float nextFrame;

	private Sprite getSpawnSprite(){
		Sprite temp = null;

		if (spawnDelayCounter < spawnAnimationFrameDelay) {
			spawnDelayCounter++;		
		}else{
			spawnDelayCounter = 0;
			spawnFrame++;
		}

		// Stepping past the last sprite throws here. The catch rewinds and ends the animation but
		// returns null, which clears the sprite for that call unless a later active sequence sets
		// one.
		try{
			temp = SpawnSprites[spawnFrame];
		}
		catch(System.Exception){
			spawnFrame = 0;
			isSpawning = false;
		}

		return temp;
	}
	
	private Sprite getMoneySprite(){
		Sprite temp = null;

		if (MoneyDelayCounter < MoneyAnimationFrameDelay) {
			MoneyDelayCounter++;		
		}else{
			MoneyDelayCounter = 0;
			MoneyFrame++;
		}

		try{
			temp = MoneySprites[MoneyFrame];
		}
		catch(System.Exception){
			MoneyFrame = 0;
			temp = MoneySprites[MoneyFrame];
			isMoney = false;
		}
		Debug.Log (MoneyFrame);
		return temp;
	}
	
	private Sprite getHitSprite(){
		Sprite temp = null;

		if (HitDelayCounter < HitAnimationFrameDelay) {
			HitDelayCounter++;		
		}else{
			HitDelayCounter = 0;
			HitFrame++;
		}

		try{
			temp = HitSprites[HitFrame];
		}
		catch(System.Exception){
			HitFrame = 0;
			temp = HitSprites[HitFrame];
			isHit = false;
		}
		return temp;
	}
	
	private Sprite getToAngelSprite(){
		Sprite temp = null;

		if (ToAngelDelayCounter < ToAngelAnimationFrameDelay) {
			ToAngelDelayCounter++;		
		}else{
			ToAngelDelayCounter = 0;
			ToAngelFrame++;
		}

		try{
			temp = ToAngelSprites[ToAngelFrame];
		}
		catch(System.Exception){
			ToAngelFrame = 0;
			temp = ToAngelSprites[ToAngelFrame];
			isToAngel = false;
		}
		return temp;
	}

	private Sprite getToDevilSprite(){
		Sprite temp = null;

		if (ToDevilDelayCounter < ToDevilAnimationFrameDelay) {
			ToDevilDelayCounter++;		
		}else{
			ToDevilDelayCounter = 0;
			ToDevilFrame++;
		}
		
		try{
			temp = ToDevilSprites[ToDevilFrame];
		}
		catch(System.Exception){
			ToDevilFrame = 0;
			temp = ToDevilSprites[ToDevilFrame];
			isToDevil = false;
		}
		Debug.Log (ToDevilFrame);
		return temp;
	}
	
	// Update is called once per frame
	void Update () {

		if (isSpawning) {
			spriteRenderer.sprite =	getSpawnSprite();
		}
		
		if (isRunning) {
			spriteRenderer.sprite =	getRunSprite();
		}
		
		if (isMoney) {
			spriteRenderer.sprite =	getMoneySprite();
		}
		
		if (isHit) {
			spriteRenderer.sprite =	getHitSprite();
		}
		
		if (isToAngel) {
			spriteRenderer.sprite =	getToAngelSprite();
		}

		if (isToDevil) {
			spriteRenderer.sprite =	getToDevilSprite();
		}
	}
	
	private Sprite getRunSprite(){
		
		// counter is the 1-based index of the shown sprite, and 0 means not started. With 3
		// sprites and run_delay 0.1, each shows for about 0.1 s, then it wraps to the first.
		if (counter == 0) {
			nextFrame = Time.time + run_delay;
			counter++;
		}else if(Time.time > nextFrame){
			
			if(counter < RunSprites.Length){
				nextFrame = Time.time + run_delay;
				counter++;
			}else if(isRunning){
				nextFrame = Time.time + run_delay;
				counter = 1;
			}
		}
		
		return RunSprites[counter - 1];
	}
	
	// Use for initilize
	void Start () {
		// Cached once, so Update assumes this object has a SpriteRenderer.
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
}
