using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Covers the screen in black around a scene change. FadeIn, LoadLevel and FadeOut queue steps
/// that run one after another, for example Fader.Instance.FadeIn(1).LoadLevel("Main1").FadeOut(0.5f).
/// </summary>
public class Fader : MonoBehaviour
{
    static Fader instance;

    // A step either fades over its seconds or, with a level, loads that scene.
    readonly Queue<(bool fadeIn, float seconds, string level)> steps = new Queue<(bool, float, string)>();
    float elapsed;
    float alpha;  // 0 clear, 1 black

    /// <summary>
    /// Created on first use and kept across scene loads.
    /// </summary>
    public static Fader Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject faderObject = new GameObject("Fader");
                DontDestroyOnLoad(faderObject);
                instance = faderObject.AddComponent<Fader>();
            }

            return instance;
        }
    }

    public Fader FadeIn(float seconds)
    {
        steps.Enqueue((true, seconds, null));
        return this;
    }

    public Fader LoadLevel(string level)
    {
        steps.Enqueue((true, 0, level));
        return this;
    }

    public Fader FadeOut(float seconds)
    {
        steps.Enqueue((false, seconds, null));
        return this;
    }

    void Update()
    {
        if (steps.Count == 0)
        {
            return;
        }

        var step = steps.Peek();

        if (step.level != null)
        {
            steps.Dequeue();
            SceneManager.LoadScene(step.level);
            return;
        }

        // Unscaled time, so a scene change started while the game is paused still ends.
        elapsed += Time.unscaledDeltaTime;
        float progress = elapsed < step.seconds ? elapsed / step.seconds : 1;
        alpha = step.fadeIn ? progress : 1 - progress;

        if (progress == 1)
        {
            steps.Dequeue();
            elapsed = 0;
        }
    }

    void OnGUI()
    {
        GUI.color = new Color(0, 0, 0, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
