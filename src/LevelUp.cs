/*
 * Level-up badge that shows "UP" followed by the current clip count. It starts rising after 0.5
 * seconds, starts fading at 0.7 seconds and is destroyed at 1 second.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUp : MonoBehaviour
{
    public Text TextLevel;
    public float speed;
    public float speedHide;
    private bool startHide, startFly;
    // Use this for initialization
    void Start()
    {
        TextLevel.text = "UP" + Var.CountClips;

        Destroy(gameObject, 1f);
        Invoke("Fly", 0.5f);
        Invoke("Hide", 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
        if (startFly)
            transform.position = transform.position + new Vector3(0f, speed * Time.deltaTime, 0f);

        if (GetComponent<CanvasGroup>().alpha > 0 && startHide)
            GetComponent<CanvasGroup>().alpha -=  Time.deltaTime / 1f;
    }

    void Fly()
    {
        startFly = true;
    }

    void Hide()
    {
        startHide = true;
    }
};
