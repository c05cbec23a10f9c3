/*
 * Fades in the alpha of this object's UI Text, using timing picked by the GameObject's name:
 * "expmode" fades only if expert mode was on, "beat" fades only if the score beat a threshold, and
 * any other name always fades after a delay. In levels 1 and 2, Start reads the score and the
 * expert flag from the score_saver on "score_handler", and expert mode also enables the main
 * camera's ScreenOverlay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

[Serializable]
public class fade_in : MonoBehaviour
{
    private float time;
    private bool score_is_beat;
    private bool expert_mode_was_on;
    private float start_fade_time;
    
    public fade_in()
    {
        // Default delay before the fade starts; Start shortens it to 3.5 seconds in level 2.
        this.start_fade_time = 5;
    }
    
    public virtual void Start()
    {
        if (Application.loadedLevel == 2 || Application.loadedLevel == 1)
        {
            // Only a score strictly above 173 sets the flag; in other levels it stays false, so
            // "beat" never appears.
            if (173 < ((score_saver)GameObject.Find("score_handler").GetComponent(typeof(score_saver))).get_score())
            {
                this.score_is_beat = true;
            }
        }
        
        if (Application.loadedLevel == 2 || Application.loadedLevel == 1)
        {
            this.expert_mode_was_on = ((score_saver)GameObject.Find("score_handler").GetComponent(typeof(score_saver))).is_expert();
            if (this.expert_mode_was_on)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ScreenOverlay>().enabled = true;
            }
        }
        
        if (Application.loadedLevel == 2)
        {
            this.start_fade_time = 3.5f;
        }
    }
    
    public virtual void Update()
    {
        this.time += Time.deltaTime;
        float t;
        float alpha;
        Color col;
        if (this.transform.name == "expmode")
        {
            if (this.expert_mode_was_on)
            {
                // No delay here, and the fade takes 3 seconds: at time 1.5, t is 0.5 and alpha is
                // 0.5. Lerp clamps t, so alpha stays 1 afterwards.
                t = this.time / 3;
                alpha = Mathf.Lerp(0, 1, t);
                col = ((Text)this.gameObject.GetComponent(typeof(Text))).color;
                col.a = alpha;
                ((Text)this.gameObject.GetComponent(typeof(Text))).color = col;
            }
        }
        else if (this.transform.name == "beat")
        {
            if (!(this.time <= this.start_fade_time) && this.score_is_beat)
            {
                // With a delay of 5 and time 8, t is 0.5 and alpha is 0.5; the text is fully
                // opaque at 11 seconds.
                t = (this.time - this.start_fade_time) / 6;
                alpha = Mathf.Lerp(0, 1, t);
                col = ((Text)this.gameObject.GetComponent(typeof(Text))).color;
                col.a = alpha;
                ((Text)this.gameObject.GetComponent(typeof(Text))).color = col;
            }
        }
        else
        {
            // Fades in regardless of score or expert mode once the delay has passed.
            if (!(this.time <= this.start_fade_time))
            {
                t = (this.time - this.start_fade_time) / 6;
                alpha = Mathf.Lerp(0, 1, t);
                col = ((Text)this.gameObject.GetComponent(typeof(Text))).color;
                col.a = alpha;
                ((Text)this.gameObject.GetComponent(typeof(Text))).color = col;
            }
        }
    }
    public virtual void Main()
    {
    }
}
