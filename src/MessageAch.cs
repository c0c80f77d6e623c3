/*
 * Achievement popup. _level[0] picks the category (0 to 3) and _level[1] the level sprite within
 * it. It plays the category's sounds and adds a 10% follower bonus on each call. Closing it
 * destroys the object, and for category 0 it also triggers the "IntentAch" animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageAch : MonoBehaviour
{
    public Text TextMessage;
    public Text TextAch;
    public Image Ach;
    public Sprite[] resAchGoogle;
    public Sprite[] resAchView;
    public Sprite[] resAchFollow;
    public Sprite[] resAchClip;
    public ParticleSystem Firework;
    public Text TextBonus;

    private int category;
    private Animator IntentAch;

    public void Start()
    {
        // Needs an object named "IntentAch" with an Animator in the scene.
        IntentAch = GameObject.Find("IntentAch").GetComponent<Animator>();
    }

    public void ShowMessage(string _text, string _textAch, int[] _level)
    {
        // Stored so HideMessage can tell whether this was a category 0 achievement.
        category = _level[0];
        switch (_level[0])
        {
            case 0: Ach.sprite = resAchGoogle[_level[1]]; break;
            case 1: Ach.sprite = resAchView[_level[1]]; break;
            case 2:
                // Levels above the art range are capped. For example, follow level 9 uses sprite
                // 7, and clip level 10 uses sprite 8.
                if(_level[1] > 6)
                    Ach.sprite = resAchFollow[7];
                else
                    Ach.sprite = resAchFollow[_level[1]];
                break;
            case 3:
                if(_level[1] > 7)
                    Ach.sprite = resAchClip[8];
                else
                    Ach.sprite = resAchClip[_level[1]];
                break;
        }
        
        if(_level[0] != 0)
            FindObjectOfType<SoundBar>().New_Ach.Play();
        else
        {
            FindObjectOfType<SoundBar>().SoundAch1.Play();
            FindObjectOfType<SoundBar>().SoundAch2.Play();
            FindObjectOfType<SoundBar>().SoundAch3.Play();
            FindObjectOfType<SoundBar>().SoundAch4.Play();
        }

        TextMessage.text = _text;
        // For category 0, TextAch keeps whatever text it had.
        if(_level[0] != 0)
            TextAch.text = _textAch;

        // The bonus is truncated toward zero. For example, 125.7 followers give 12, shown as "+
        // 12" followed by the localized followers suffix. Below 10 followers the bonus is 0 and
        // the text is cleared.
        int bonus = (int)(Var.CountFollowers * 0.1f);
        if (bonus < 1)
            TextBonus.text = string.Empty;
        else
        {
            TextBonus.text = "+ " + bonus + Localizator.GetTextValue("gift1");
            Var.CountFollowers += bonus;
        }

        GetComponent<Animator>().enabled = true;
        Invoke("StopFire", 1f);
    }

    private void StopFire()
    {
        Firework.Stop();
    }

    public void HideMessage()
    {
        // Destroy takes effect at the end of the frame, so the category check below still runs.
        Kill();
        if(category == 0)
        {
            // The first close only enables the animator, which plays its default state; later
            // closes fire the "show" trigger.
            if(!IntentAch.enabled)
                IntentAch.enabled = true;
            else
                IntentAch.SetTrigger("show");
        }
    }

    public void Kill()
    {
        Destroy(gameObject);
    }
}
