using UnityEngine;
using UnityEngine.UI;

public class Reel : MonoBehaviour
{
    private const float STEP = 0.03f;
    private const float GAP = 100f;

    private int reelTag;
    private int[] items;
    private int pos;
    private float acc;

    private GameObject[] slots;
    private Image[] images;
    private Sprite[] sprites;

    private bool starting;
    private float spinAt;
    private bool moving;
    private bool stopping;
    private float stopAt;
    private int stopIndex;
    private bool braking;
    private int left;

    private bool effect;
    private float effectTime;

    public void initReel(int tag, int[] items, int index)
    {
        reelTag = tag;
        this.items = items;
        pos = ((index % items.Length) + items.Length) % items.Length;
        acc = 0f;

        int max = 0;
        foreach (int item in items)
        {
            max = System.Math.Max(max, item);
        }
        sprites = new Sprite[max + 1];
        for (int i = 1; i <= max; i++)
        {
            sprites[i] = Resources.Load<Sprite>("Images/item_" + i);
        }

        slots = new GameObject[5];
        images = new Image[5];
        for (int k = -2; k <= 2; k++)
        {
            GameObject slot = new GameObject(k == 0 ? "PayLine" : "Symbol");
            images[k + 2] = slot.AddComponent<Image>();
            slot.transform.SetParent(transform, false);
            slots[k + 2] = slot;
        }
        Show();
    }

    public void spinReel(float delay)
    {
        starting = true;
        spinAt = Time.time + delay;
        moving = false;
        stopping = false;
        braking = false;
    }

    public void stopReel(float delay, int index)
    {
        stopping = true;
        stopAt = Time.time + delay;
        stopIndex = ((index % items.Length) + items.Length) % items.Length;
    }

    public void runEffect()
    {
        effect = true;
        effectTime = 0f;
    }

    public void stopEffect()
    {
        effect = false;
        slots[2].transform.localScale = Vector3.one;
    }

    private void Update()
    {
        if (items == null) return;

        if (effect)
        {
            effectTime += Time.deltaTime;
            float scale = 1f + 0.15f * System.MathF.Abs(System.MathF.Sin(effectTime * System.MathF.PI * 2f));
            slots[2].transform.localScale = new Vector3(scale, scale, 1f);
        }

        float run = 0f;
        if (moving)
        {
            run = Time.deltaTime;
        }
        else if (starting && Time.time >= spinAt)
        {
            starting = false;
            moving = true;
            run = Time.time - spinAt;
        }

        if (stopping && Time.time >= stopAt)
        {
            stopping = false;
            if (!moving)
            {
                starting = false;
                moving = true;
                run = Time.time - stopAt;
            }
            braking = true;
            left = (stopIndex - pos + items.Length) % items.Length;
            Game.TheGame.onReelBroke(left * 10 + reelTag);
            if (left == 0)
            {
                Settle();
                return;
            }
        }

        if (!moving) return;

        acc += run;
        while (acc >= STEP)
        {
            acc -= STEP;
            pos = (pos + 1) % items.Length;
            if (braking && --left == 0)
            {
                Settle();
                return;
            }
        }
        Show();
    }

    private void Settle()
    {
        moving = false;
        braking = false;
        acc = 0f;
        Show();
        Game.TheGame.onReelStopped(reelTag);
    }

    private void Show()
    {
        float shift = acc / STEP;
        for (int k = -2; k <= 2; k++)
        {
            int item = items[(pos + k + items.Length * 2) % items.Length];
            Image image = images[k + 2];
            image.enabled = item != 0;
            if (item != 0)
            {
                image.sprite = sprites[item];
            }
            slots[k + 2].transform.localPosition = new Vector3(0f, (k - shift) * GAP, 0f);
        }
    }
}
