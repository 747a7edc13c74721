using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour
{
    private const float INTERVAL = 0.5f;

    private Image image;
    private Sprite own;
    private Sprite other;
    private bool blinking;
    private bool showOther;
    private float timer;

    public void startBlink(string sprite)
    {
        image = GetComponent<Image>();
        own = image.sprite;
        other = Resources.Load<Sprite>(sprite);
        showOther = false;
        timer = 0f;
        blinking = true;
    }

    public void pauseBlink()
    {
        if (!blinking) return;
        blinking = false;
        showOther = false;
        image.sprite = own;
    }

    public void resumeBlick()
    {
        if (blinking || image == null) return;
        timer = 0f;
        blinking = true;
    }

    private void Update()
    {
        if (!blinking) return;

        timer += Time.deltaTime;
        while (timer >= INTERVAL)
        {
            timer -= INTERVAL;
            showOther = !showOther;
            image.sprite = showOther ? other : own;
        }
    }
}
