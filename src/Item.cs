/*
 * Drives one clip tile in the UI. Its fields are stored in PlayerPrefs under keys made of the
 * field name plus the clip id. LoadItem reads those keys and ShowItem builds the tile's image,
 * caption, frame and counters from them, so LoadItem has to run first. A short tap adds views, and
 * through them followers, to both the global counters in Var and this clip. Holding past
 * durationThreshold opens the edit panel instead of adding views. The fields are written back to
 * PlayerPrefs on application pause and on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.EventSystems;

/// <summary>
/// The pointer handlers only fire when an EventSystem exists and the tile has a raycast-target
/// Graphic.
/// </summary>
public class Item : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    /// <summary>
    /// Suffix of every PlayerPrefs key for this clip; also copied to Var.currentVideo when the edit
    /// panel opens.
    /// </summary>
    public int id;
    public string video_name;
    public string user_text;
    public string video_preview_path;
    public string video_path;
    public int video_views_count;
    /// <summary>
    /// Not saved or loaded; only TrendOn and TrendOff set it, and while it is true each tap's views
    /// are doubled.
    /// </summary>
    public bool isTrend;
    /// <summary>
    /// Only the value 1 shows the "ADV" child; the raw value is also passed to ShowPanelEditVideo.
    /// </summary>
    public int withADV;
    /// <summary>
    /// Index into Var.resFrames and Var.resFonts, and the selector for the caption style in
    /// SetUserText.
    /// </summary>
    public int numberFrame;
    /// <summary>
    /// Index into Var.ColorFilter, which tints the preview image.
    /// </summary>
    public int numberFilter;

    [Tooltip("How long must pointer be down on this object to trigger a long press")]
    public float durationThreshold = 1.5f;

    private float touch_begin;
    private bool isPointerDown;
    /// <summary>
    /// Once true, Update stops checking and OnPointerUp awards nothing; OnPointerDown resets it for
    /// the next press.
    /// </summary>
    private bool longPressTriggered;
    private float timePressStarted;
    /// <summary>
    /// Prefab for the floating point popup; one copy is spawned per ShowPoint call.
    /// </summary>
    public GameObject ViewPoint;
    public GameObject LevelUp;

    /// <summary>
    /// A key that was never saved yields an empty string or 0, so an unknown id loads as a blank
    /// clip with frame 0 and filter 0.
    /// </summary>
    public void LoadItem(int _id)
    {
        id = _id;
        video_name = PlayerPrefs.GetString("video_name" + _id, string.Empty);
        user_text = PlayerPrefs.GetString("user_text" + _id, string.Empty);
        video_preview_path = PlayerPrefs.GetString("video_preview_path" + _id, string.Empty);
        video_path = PlayerPrefs.GetString("video_path" + _id, string.Empty);
        video_views_count = PlayerPrefs.GetInt("video_views_count" + _id, 0);
        withADV = PlayerPrefs.GetInt("withADV" + _id, 0);
        numberFrame = PlayerPrefs.GetInt("numberFrame" + _id, 0);
        numberFilter = PlayerPrefs.GetInt("numberFilter" + _id, 0);
    }

    /// <summary>
    /// Static so it can persist a clip without an instance. The key names must match LoadItem
    /// exactly. The user text comes last in the parameter list, not in field order.
    /// </summary>
    public static void SaveItem(int _id, string _video_name, string _video_preview_path, string _video_path, int _video_views_count, int _withADV, int _numberFrame, int _numberFilter, string _user_text)
    {
        PlayerPrefs.SetString("video_name" + _id, _video_name);
        PlayerPrefs.SetString("user_text" + _id, _user_text);
        PlayerPrefs.SetString("video_preview_path" + _id, _video_preview_path);
        PlayerPrefs.SetString("video_path" + _id, _video_path);
        PlayerPrefs.SetInt("video_views_count" + _id, _video_views_count);
        PlayerPrefs.SetInt("withADV" + _id, _withADV);
        PlayerPrefs.SetInt("numberFrame" + _id, _numberFrame);
        PlayerPrefs.SetInt("numberFilter" + _id, _numberFilter);
    }

    /// <summary>
    /// When the preview file is missing, the Clip image keeps whatever sprite and colour it already
    /// had.
    /// </summary>
    public void ShowItem()
    {
        if (File.Exists(video_preview_path))
        {
            byte[] fileData = File.ReadAllBytes(video_preview_path);
            // The 2x2 size is only a starting size; LoadImage resizes the texture to the decoded
            // PNG/JPG dimensions.
            Texture2D spriteTexture = new Texture2D(2, 2);
            ImageConversion.LoadImage(spriteTexture, fileData);
            // The sprite covers the whole texture and uses a centred pivot.
            transform.Find("ClipBg/Clip").GetComponent<Image>().sprite = Sprite.Create(spriteTexture, new Rect(0, 0, spriteTexture.width, spriteTexture.height), new Vector2(0.5f, 0.5f));
            transform.Find("ClipBg/Clip").GetComponent<Image>().color = Var.ColorFilter[numberFilter];
        }

        transform.Find("TextName").GetComponent<Text>().text = video_name;
        transform.Find("ClipBg/Text").GetComponent<Text>().text = user_text;
        // The font is picked by numberFrame, not by a separate setting, so resFonts needs an entry
        // for every frame index in use.
        transform.Find("ClipBg/Text").GetComponent<Text>().font = FindObjectOfType<Var>().resFonts[numberFrame];
        SetUserText();
        transform.Find("TextCountViews").GetComponent<Text>().text = video_views_count.ToString();

        transform.Find("ADV").gameObject.SetActive(withADV == 1);

        transform.Find("ClipBg/Frame").GetComponent<Image>().sprite = FindObjectOfType<Var>().resFrames[numberFrame];
        // Several tiles can each schedule ShowUp here; the flag check inside ShowUp lets only the
        // first one spawn the badge.
        if (Var.isUpVideo && Var.isTutorialGame < 0)
            Invoke("ShowUp", 1f);
    }

    /// <summary>
    /// Styles the caption for each frame. Example: frame 3 makes it yellow (255,216,0), places it
    /// at (35,-29) and tilts it 15 degrees. Frame values outside 0 to 15 leave the previous style
    /// in place.
    /// </summary>
    private void SetUserText()
    {
        switch (numberFrame)
        {
            case 0:
            case 1:
            case 7:
            case 8:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(0f, -30f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 0f);
                break;
            case 2:
            case 10:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(-30f, 27f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 15f);
                break;
            case 3:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = new Color(255f/255f, 216f/255f, 0f/255f);
                transform.Find("ClipBg/Text").localPosition = new Vector3(35f, -29f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 15f);
                break;
            case 4:
            case 14:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(35f, -29f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 15f);
                break;
            case 5:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(0f, -30f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 0f);
                break;
            case 6:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.red;
                transform.Find("ClipBg/Text").localPosition = new Vector3(-30f, 27f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 15f);
                break;
            case 9:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = new Color(255f / 255f, 216f / 255f, 0f / 255f);
                transform.Find("ClipBg/Text").localPosition = new Vector3(-30f, 27f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 15f);
                break;
            case 11:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.red;
                transform.Find("ClipBg/Text").localPosition = new Vector3(-30f, 27f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 0f);
                break;
            case 12:
            case 13:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(35f, -29f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 0f);
                break;
            case 15:
                transform.Find("ClipBg/Text").GetComponent<Text>().color = Color.white;
                transform.Find("ClipBg/Text").localPosition = new Vector3(-30f, 27f, 0f);
                transform.Find("ClipBg/Text").localEulerAngles = new Vector3(0f, 0f, 0f);
                break;
        }
    }
    private void ShowUp()
    {
        // Checked again because the flag may have been cleared since the call was scheduled one
        // second earlier.
        if (!Var.isUpVideo)
            return;
        Var.isUpVideo = false;
        // Parented under the object named "UI", which must exist in the scene.
        GameObject levelUp = Instantiate(LevelUp, GameObject.Find("UI").transform);
        // Copies the tile's x and y but keeps the prefab's own z.
        levelUp.transform.position = new Vector3(transform.position.x, transform.position.y, levelUp.transform.position.z);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
    }

    /// <summary>
    /// The sound plays on every release, including the end of a long press.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        FindObjectOfType<SoundBar>().Point.Play();
        isPointerDown = false;
        if (!longPressTriggered)
        {
            ShowPoint();

            // Views per tap come from the POINT_ON_CLICK table by clip count. For example, with a
            // 5-entry table and CountClips 3, cnt is entry [2]. With CountClips 7, cnt is the last
            // entry times (7 - 5 + 1) = 3. CountClips must be at least 1.
            int cnt = 0;
            if (Var.CountClips <= Var.POINT_ON_CLICK.Length)
                cnt = Var.POINT_ON_CLICK[Var.CountClips - 1];
            else
                cnt = Var.POINT_ON_CLICK[Var.POINT_ON_CLICK.Length - 1] * (Var.CountClips - Var.POINT_ON_CLICK.Length + 1);

            // BonusV and trend stack: both active give 4 times the views and three popups, at 0,
            // 0.2 and 0.4 seconds.
            if (Var.BonusV)
            {
                cnt *= 2;
                Invoke("ShowPoint", 0.2f);
            }
            if (isTrend)
            {
                cnt *= 2;
                Invoke("ShowPoint", 0.4f);
            }
            Var.CountViews += cnt;
            video_views_count += cnt;

            // Followers grow by about 1% of the views, or 1.3 times that with BonusF. For example,
            // cnt 100 adds 1.001 followers, or 1.3013 with BonusF.
            if (Var.BonusF)
                Var.CountFollowers += cnt * 0.01001f * 1.3f;
            else
                Var.CountFollowers += cnt * 0.01001f;

            // Only the view count is written at once; the other fields wait for pause or destroy.
            PlayerPrefs.SetInt("video_views_count" + id, video_views_count);
        }
    }

    /// <summary>
    /// Called through Invoke by its string name, so renaming it silently stops the delayed popups.
    /// </summary>
    private void ShowPoint()
    {
        GameObject viewPoint = Instantiate(ViewPoint, GameObject.Find("UI").transform);
        viewPoint.transform.position = new Vector3(transform.position.x, transform.position.y, viewPoint.transform.position.z);
    }

    /// <summary>
    /// Only stops the long-press timer. The release still reaches OnPointerUp and awards views.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        isPointerDown = false;
    }

    private void Update()
    {

        if (isPointerDown && !longPressTriggered)
        {
            // Fires at most once per press, because longPressTriggered is set in the same step.
            if (Time.time - timePressStarted > durationThreshold)
            {
                Debug.Log("PanelEdit");
                longPressTriggered = true;
                Var.currentVideo = id;
                FindObjectOfType<GameUI>().ShowPanelEditVideo(withADV);
            }
        }
    }

    private void LateUpdate()
    {
        // Refreshes the label every frame, so view changes made anywhere show up without another
        // ShowItem call.
        transform.Find("TextCountViews").GetComponent<Text>().text = video_views_count.ToString();
    }

    /// <summary>
    /// Every call increments ClipInTrend and schedules its own TrendOff, which keeps the counter
    /// balanced.
    /// </summary>
    public void TrendOn(float timer_off)
    {
        GetComponent<Animator>().enabled = true;
        GetComponent<Animator>().SetBool("show", true);
        isTrend = true;
        FindObjectOfType<GameUI>().ClipInTrend++;
        Invoke("TrendOff", timer_off);
    }

    /// <summary>
    /// Every call decrements ClipInTrend, so calls must pair one-to-one with TrendOn.
    /// </summary>
    public void TrendOff()
    {
        GetComponent<Animator>().SetBool("show", false);
        isTrend = false;
        FindObjectOfType<GameUI>().ClipInTrend--;
    }

    /// <summary>
    /// Runs for both pause and resume, so the data is written on each transition.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        SaveItem(id, video_name, video_preview_path, video_path, video_views_count, withADV, numberFrame, numberFilter, user_text);
    }

    void OnDestroy()
    {
        SaveItem(id, video_name, video_preview_path, video_path, video_views_count, withADV, numberFrame, numberFilter, user_text);
    }
}
