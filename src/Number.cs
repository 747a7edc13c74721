using UnityEngine;
using UnityEngine.UI;

public class Number : MonoBehaviour
{
    private const float STEP = 0.05f;
    private const int STEPS = 20;

    private Text label;
    private int value;
    private int target;
    private int step;
    private bool counting;
    private float timer;

    private AudioSource source;
    private AudioClip clip;

    public void SetNumber(int n)
    {
        counting = false;
        value = n;
        target = n;
        Show();
    }

    public void SetAudio(AudioSource source, AudioClip clip)
    {
        this.source = source;
        this.clip = clip;
    }

    public void SetNumberWithAnimation(int n)
    {
        target = n;
        int diff = target > value ? target - value : value - target;
        step = System.Math.Max(1, (diff + STEPS - 1) / STEPS);
        timer = 0f;
        counting = true;
    }

    private void Update()
    {
        if (!counting) return;

        if (value != target)
        {
            timer += Time.deltaTime;
            while (value != target && timer >= STEP)
            {
                timer -= STEP;
                value = value < target ? System.Math.Min(value + step, target) : System.Math.Max(value - step, target);
                Show();
                if (source != null && clip != null && SecurityPlayerPrefs.GetString("isSound", "True") != "False")
                {
                    source.PlayOneShot(clip);
                }
            }
        }

        if (value == target)
        {
            counting = false;
            Game.TheGame.SendMessage("onNumberAnimationEnded");
        }
    }

    private void Show()
    {
        if (label == null)
        {
            label = GetComponent<Text>();
        }
        label.text = value.ToString("N0");
    }
}
