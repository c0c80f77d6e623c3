/*
 * Holds the game's shared state in static fields so other scripts can read it without a reference,
 * plus the fixed threshold tables and a colour palette. When the component wakes, LoadData fills
 * the fields from PlayerPrefs, applying a default for any missing key. SaveData writes the fields
 * back when the app is paused and when the component is destroyed. Because the fields are static,
 * every instance shares them, and anything read before Awake runs still holds the field initial
 * values. Two static helpers turn counts into short strings with K and M suffixes.
 */
using UnityEngine;

public class Var : MonoBehaviour {
	/// <summary>
	/// Each Color is built from 0–255 values and then divided by 255, alpha included, so the stored
	/// components fall in 0–1. For example, the second entry becomes about 0.675 for red, green and
	/// blue, and 1 for alpha.
	/// </summary>
	public static Color[] ColorFilter = new Color[6]
	{
		new Color(255,255,255,255)/255,
		new Color(172,172,172,255)/255,
		new Color(195,188,255,255)/255,
		new Color(163,251,255,255)/255,
		new Color(255,169,169,255)/255,
		new Color(255,252,163,255)/255
	};


	//текущий рейтинг
	public static int Ach_Button_Google_Level = 0;
    /// <summary>
    /// Each of these level counters is saved under its own key, separate from the matching Ach_
    /// array.
    /// </summary>
    public static int Ach_Views_Level = 0;
    public static int Ach_Follow_Level = 0;
    public static int Ach_Clip_Level = 0;
    //пути к файлам
    public static string PathUserAvatar;
    //колличество просмотров
    public static int CountViews;
    //колличество видео
    public static int CountClips;
    //можно еще сделать видео
	public static int CanHaveClips;
    //колличество подписчиков пользователя
    public static float CountFollowers;
    //имя пользователя
	public static string UserName;
	public static string ChanelName;
    //если закрыл окно редактирования пользователя
    public static int closeEditUser;
    //если закрыл окно с бонусом на просмотры
    public static int closeBonusV;
    //если закрыл окно с бонусом на подписчиков
    public static int closeBonusF;
	public static int closeFrame2;
	public static int closeFrame9;
    public static int closeFrame12;
    //прогресс прохождения туториала аккаунта
    public static int isTutorialUser;
    //прогресс прохождения туториала игры
    public static int isTutorialGame;
    //прогресс прохождения туториала видеозаписи
    public static int isTutorialVideo;
    //играл ли в игру в первый раз
    public static int isFirstStart;
    //первый бонус
    public static int isFirstBonusV;
    public static int isFirstBonusF;

    /// <summary>
    /// These four threshold arrays ascend. Each has the same length as its Ach_ array further down,
    /// so one index pairs a threshold with its achievement slot.
    /// </summary>
    public static int[] GOOGLE_INTENT = new int[15] { 1000, 10000, 100000, 500000, 1000000, 3000000, 5000000, 7000000, 10000000, 12000000, 15000000, 17000000, 20000000, 25000000, 30000000 };
    public static int[] VIEWS_INTENT = new int[7] { 1000, 50000, 500000, 1000000, 5000000, 10000000, 15000000 };
    public static int[] FOLLOW_INTENT = new int[11] { 1, 5000, 15000, 150000, 700000, 1500000, 2000000, 9000000, 13000000, 23000000, 35000000 };
    public static int[] CLIP_INTENT = new int[13] { 1, 2, 15, 25, 30, 31, 32, 35, 40, 50, 60, 70, 80 };
    //сколько дней должно пройти чтобы создать видео
    public static int[] WHEN_YOU_CAN_MAKE_CLIP = new int[86] {
        1,
        67,
        201,
        402,
        670,
        1005,
        2361,
        3943,
        5751,
        7785,
        10045,
        25291,
        41923,
        59941,
        79345,
        100135,
        126815,
        155163,
        185178,
        216860,
        250210,
        295885,
        343735,
        393760,
        445960,
        500335,
        556885,
        615610,
        676510,
        739585,
        817885,
        898795,
        982315,
        1068445,
        1157185,
        1370335,
        1679287,
        1996821,
        2322937,
        2657635,
        3000915,
        3382338,
        3773064,
        4173093,
        4582425,
        5001060,
        5428998,
        5866239,
        6312783,
        6768630,
        7233780,
        7766424,
        8309512,
        8863044,
        9427020,
        10001440,
        10586304,
        11181612,
        11787364,
        12403560,
        13030200,
        13667284,
        14314812,
        14972784,
        15641200,
        16320060,
        17009364,
        17709112,
        18419304,
        19139940,
        19871020,
        20612544,
        21364512,
        22126924,
        22899780,
        23683080,
        24476824,
        25281012,
        26095644,
        26920720,
        27756240,
        28602204,
        29458612,
        30325464,
        31202760,
        32090500
    };
    //колличество подиисчиков на этой поинтовый доход
    public static int[] POINT_ON_CLICK = new int[86] {
        1,
        67,
        134,
        201,
        268,
        335,
        678,
        791,
        904,
        1017,
        1130,
        6930,
        7560,
        8190,
        8820,
        9450,
        10672,
        11339,
        12006,
        12673,
        13340,
        18270,
        19140,
        20010,
        20880,
        21750,
        22620,
        23490,
        24360,
        25230,
        26100,
        26970,
        27840,
        28710,
        29580,
        30450,
        44136,
        45362,
        46588,
        47814,
        49040,
        54489,
        55818,
        57147,
        58476,
        59805,
        61134,
        62463,
        63792,
        65121,
        66450,
        76092,
        77584,
        79076,
        80568,
        82060,
        83552,
        85044,
        86536,
        88028,
        89520,
        91012,
        92504,
        93996,
        95488,
        96980,
        98472,
        99964,
        101456,
        102948,
        104440,
        105932,
        107424,
        108916,
        110408,
        111900,
        113392,
        114884,
        116376,
        117868,
        119360,
        120852,
        122344,
        123836,
        125328,
        126820
    };

    //достижения
    public static int[] Ach_Button_Google = new int[15];
    /// <summary>
    /// LoadData and SaveData loop over the array lengths and build keys as name plus index, such as
    /// "Ach_Views3". Resizing an array therefore changes which keys are read and written.
    /// </summary>
    public static int[] Ach_Views = new int[7];
    public static int[] Ach_Follow = new int[11];
    public static int[] Ach_Clip = new int[13];

    //id текущего видео для открытия
    public static int currentVideo = 0;

    //bonus
    public static bool BonusV = false;
    public static bool BonusF = false;
    /// <summary>
    /// LoadData sets this to -1 when no "day" key has been stored yet.
    /// </summary>
    public static int day;

    //массив календаря подарков
    public static int[] openGift = new int[7];

    /// <summary>
    /// These are instance fields, unlike the rest, so each component holds its own assets, which
    /// are usually assigned in the Inspector. Nothing in this class reads them.
    /// </summary>
    public Sprite[] resFrames;
    public Font[] resFonts;

    public static bool isBeginVideo;
    public static bool isUpVideo;

	/// <summary>
	/// Every field read here is overwritten, whether or not earlier code changed it. The second
	/// argument of each Get call is the value used when the key is absent, which makes it the state
	/// of a fresh install.
	/// </summary>
	public void LoadData()
	{
		// Only the path is built here; this method neither reads nor checks for the file.
		PathUserAvatar = Application.persistentDataPath + "/avatar.png";

        isFirstBonusV = PlayerPrefs.GetInt("isFirstBonusV", 1);
        isFirstBonusF = PlayerPrefs.GetInt("isFirstBonusF", 1);

        closeEditUser = PlayerPrefs.GetInt("closeEditUser", 0);
		// These defaults are 1, whereas closeEditUser defaults to 0, so a fresh install starts
		// with different flag values.
		closeFrame2 = PlayerPrefs.GetInt("closeFrame2", 1);
		closeFrame9 = PlayerPrefs.GetInt("closeFrame9", 1);
        closeFrame12 = PlayerPrefs.GetInt("closeFrame12", 1);

		CountViews = PlayerPrefs.GetInt("CountViews", 0);
        // Followers are a float and use GetFloat and SetFloat. Reading the same key with GetInt
        // would not return the stored value.
        CountFollowers = PlayerPrefs.GetFloat("CountFollowers", 0);
        CountClips = PlayerPrefs.GetInt("CountClips", 0);
        CanHaveClips = PlayerPrefs.GetInt("CanHaveClips", 1);
        // The localized text is only the fallback and is used only when no name has been saved.
        // Any saved name is returned unchanged.
        UserName = PlayerPrefs.GetString("UserName", Localizator.GetTextValue("user_name"));
        ChanelName = PlayerPrefs.GetString("ChanelName", Localizator.GetTextValue("chanel_name"));
		closeBonusV = PlayerPrefs.GetInt ("closeBonusV", 1);
		// closeBonusF defaults to 2, unlike closeBonusV, which defaults to 1.
		closeBonusF = PlayerPrefs.GetInt ("closeBonusF", 2);

		for (int i = 0; i < Ach_Button_Google.Length; i++) {
			Ach_Button_Google [i] = PlayerPrefs.GetInt ("Ach_Button_Google" + i, 0);
		}
		Ach_Button_Google_Level = PlayerPrefs.GetInt ("Ach_Button_Google_Level", 0);
		for (int i = 0; i < Ach_Views.Length; i++) {
			Ach_Views[i] = PlayerPrefs.GetInt ("Ach_Views" + i, 0);
		}
		Ach_Views_Level = PlayerPrefs.GetInt ("Ach_Views_Level", 0);
		for (int i = 0; i < Ach_Follow.Length; i++) {
			Ach_Follow[i] = PlayerPrefs.GetInt ("Ach_Follow" + i, 0);
		}
		Ach_Follow_Level = PlayerPrefs.GetInt ("Ach_Follow_Level", 0);
		for (int i = 0; i < Ach_Clip.Length; i++) {
			Ach_Clip[i] = PlayerPrefs.GetInt ("Ach_Clip" + i, 0);
		}
		Ach_Clip_Level = PlayerPrefs.GetInt ("Ach_Clip_Level", 0);

        isTutorialUser = PlayerPrefs.GetInt("isTutorialUser", 0);
        // The game tutorial starts at 3 on a fresh install, while the other two tutorials start at
        // 0.
        isTutorialGame = PlayerPrefs.GetInt("isTutorialGame", 3);
        isTutorialVideo = PlayerPrefs.GetInt("isTutorialVideo", 0);

        for (int i = 0; i < openGift.Length; i++) {
			openGift [i] = PlayerPrefs.GetInt ("openGift" + i, 0);
		}

		//последний открытый день
		day = PlayerPrefs.GetInt ("day", -1);
	}

	/// <summary>
	/// SaveData writes the same key names that LoadData reads. A renamed key on one side alone
	/// makes the stored value unreachable, and LoadData then falls back to its default.
	/// </summary>
	public void SaveData()
	{
		PlayerPrefs.SetInt("closeEditUser", closeEditUser);
		PlayerPrefs.SetInt("closeFrame2", closeFrame2);
		PlayerPrefs.SetInt("closeFrame9", closeFrame9);
        PlayerPrefs.SetInt("closeFrame12", closeFrame12);

		PlayerPrefs.SetInt("CountViews", CountViews);
        PlayerPrefs.SetFloat("CountFollowers", CountFollowers);
        PlayerPrefs.SetInt("CountClips", CountClips);
        PlayerPrefs.SetInt("CanHaveClips", CanHaveClips);
        PlayerPrefs.SetString("UserName", UserName);
        PlayerPrefs.SetString("ChanelName", ChanelName);
		for (int i = 0; i < Ach_Button_Google.Length; i++) {
			PlayerPrefs.SetInt ("Ach_Button_Google" + i, Ach_Button_Google[i]);
		}
		PlayerPrefs.SetInt ("Ach_Button_Google_Level", Ach_Button_Google_Level);
		for (int i = 0; i < Ach_Views.Length; i++) {
			PlayerPrefs.SetInt ("Ach_Views" + i, Ach_Views[i]);
		}
		PlayerPrefs.SetInt ("Ach_Views_Level", Ach_Views_Level);
		for (int i = 0; i < Ach_Follow.Length; i++) {
			PlayerPrefs.SetInt ("Ach_Follow" + i, Ach_Follow[i]);
		}
		PlayerPrefs.SetInt ("Ach_Follow_Level", Ach_Follow_Level);
		for (int i = 0; i < Ach_Clip.Length; i++) {
			PlayerPrefs.SetInt ("Ach_Clip" + i, Ach_Clip[i]);
		}
		PlayerPrefs.SetInt ("Ach_Clip_Level", Ach_Clip_Level);

		for (int i = 0; i < openGift.Length; i++) {
			PlayerPrefs.SetInt ("openGift" + i, openGift[i]);
		}
		PlayerPrefs.SetInt ("day", day);
	}

	/// <summary>
	/// Loading in Awake fills the static fields before the Start methods of scripts in the same
	/// scene run.
	/// </summary>
	void Awake()
	{
		LoadData ();
	}

	/// <summary>
	/// Saving only when pause is true catches the app going to the background. On some mobile
	/// platforms the process may end without further callbacks after that.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (pause)
			SaveData ();
	}

	/// <summary>
	/// This saves again on scene unload or quit, so state changed after the last pause is also
	/// stored.
	/// </summary>
	void OnDestroy()
	{
		SaveData ();
	}

	/// <summary>
	/// Integer division truncates rather than rounds, so 1999 gives "1K" and 2,500,000 gives "2M".
	/// Values below 1000, including negatives, are returned as plain digits.
	/// </summary>
	public static string formatPoint(int point)
	{
		if (point >= 1000 && point < 1000000) {
			return (point / 1000) + "K";
		} else if (point >= 1000000) {
			return (point / 1000000) + "M";
		} 

		return point.ToString (); 
	}

	/// <summary>
	/// F2 keeps two decimals, rounded, so 1234.5 gives "1.23K". string.Format uses the current
	/// culture, so the decimal separator may be a comma.
	/// </summary>
	public static string formatPointFloat(float point)
	{
		if (point >= 1000 && point < 1000000) {
			return string.Format ("{0:F2}", point / 1000) + "K";
		} else if (point >= 1000000) {
			return string.Format ("{0:F2}", point / 1000000) + "M";
		} 

		// The cast truncates, so 999.9 gives "999" and not "1000" or "1K".
		return ((int)point).ToString (); 
	}
}
