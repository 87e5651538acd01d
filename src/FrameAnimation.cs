/*
 * Loops a sprite animation on a UI Image using unscaled time, so it keeps playing while
 * Time.timeScale is zero, and can also spin the object at a random rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrameAnimation : MonoBehaviour
{
    public Sprite[] sprite;
    public float interval = 0.15f;

    Image image;

    public Vector2 rotate;
    float rotation = 0;

    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();
        image.SetNativeSize();
        // Starts on a random frame so that several copies do not play in step; an empty array
        // gives frame 0.
        currentFrame = Random.Range(0, sprite.Length);
        if (rotate != Vector2.zero)
        {
            transform.Rotate(new Vector3(0, 0, Random.Range(0, 360)));
            // rotate holds the minimum and maximum degrees turned on each Update, and one value is
            // picked here.
            rotation = Random.Range(rotate.x, rotate.y);
        }
    }
    float currentFrameTime = 0;
    int currentFrame;

    // Update is called once per frame
    void Update()
    {
        if (rotation != 0)
        {
            transform.Rotate(new Vector3(0, 0, rotation));
        }
        currentFrameTime += Time.unscaledDeltaTime;
        if (currentFrameTime >= interval && sprite.Length > 0)
        {
            // Resetting to zero drops any overshoot, so on uneven frame times each sprite shows
            // slightly longer than interval.
            currentFrameTime = 0;
            currentFrame++;
            if (currentFrame >= sprite.Length)
                currentFrame = 0;
            image.sprite = sprite[currentFrame];
            image.SetNativeSize();
        }
    }


}
