/*
 * Plays one sprite sequence on the attached SpriteRenderer, stepping by elapsed seconds each
 * Update. play and stop set whether it wraps to the start or holds on the last sprite.
 */
using UnityEngine;

public class TitleAnimation : MonoBehaviour {

    public Sprite[] Run;
    public float run_delay;
    public bool loop;


    SpriteRenderer spriteRenderer;

    int counter;
    float nextFrame;

    /// <summary>
    /// counter is the 1-based index of the shown sprite. Without loop it stays at Length, so
    /// calling play later restarts from the first sprite after the next delay.
    /// </summary>
    private Sprite Animate(Sprite[] Sprites, float delay)
    {
        if (counter == 0)
        {
            nextFrame = Time.time + delay;
            counter++;
        }
        else if (Time.time > nextFrame)
        {

            if (counter < Sprites.Length)
            {
                nextFrame = Time.time + delay;
                counter++;
            }
            else if (loop)
            {
                nextFrame = Time.time + delay;
                counter = 1;
            }
        }

        return Sprites[counter - 1];

    }

    // Use for initilize
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

        spriteRenderer.sprite = Animate(Run, run_delay);

    }

    public void play()
    {
        loop = true;
    }

    public void stop()
    {
        loop = false;
    }

}
