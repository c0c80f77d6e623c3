// Plays the engine's part for the "Game" scene: lays out its objects as the scene would (blank
// placeholder art), runs frames and takes typed actions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EngineHost;
using NatCamU.Core.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class GameScreen
{
	// Popups whose Animator hides them until it shows them.
	static readonly string[] Panels = { "PanelEditVideo", "DialogAds", "DialNewClip", "Info", "Message", "TutorialGame", "MessageAch", "MessageAchGP", "MessageGift" };

	public bool Ended;

	public GameScreen()
	{
		Engine.Clear();
		Transform ui = new GameObject("UI").transform;

		Var var = Add<Var>("Var", ui);
		var.resFrames = Art("frame", 16);
		var.resFonts = Enumerable.Range(0, 16).Select(i => new Font { name = "font" + i }).ToArray();

		SoundBar sound = Add<SoundBar>("SoundBar", ui);
		foreach (FieldInfo f in typeof(SoundBar).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			f.SetValue(sound, Add<AudioSource>(f.Name, sound.transform));

		Add<ToastMessageScript>("ADS", ui).gameObject.AddComponent<ADS>();

		GameUI game = Add<GameUI>("GameUI", ui);
		game.gameObject.AddComponent<ToastMessageScript>();
		game.UserAvatar = Add<NatCamPreview>("Avatar", ui);
		game.DefaultAvatar = new Texture2D(2, 2) { name = "default_avatar" };
		game.TextName = Add<Text>("TextName", ui);
		game.TextChanelName = Add<Text>("TextChanelName", ui);
		game.TextViews = Add<Text>("TextViews", ui);
		game.TextFollowers = Add<Text>("TextFollowers", ui);
		game.TextClips = Add<Text>("TextClips", ui);
		game.Grid = Obj("Grid", ui);
		game.AddNewClip = Add<Button>("ButtonAddVideo", ui);
		game.ShineButtonAdd = Picture("ShineButtonAdd", game.AddNewClip.transform).gameObject;
		game.resAchGoogle = Art("ach_google", 16);
		game.ButtonAch = Picture("ButtonAch", ui);
		game.IntentAch = Picture("IntentAch", ui);
		game.IntentAch.gameObject.AddComponent<Animator>().enabled = false;
		game.IntentAch.gameObject.AddComponent<IntentAch>();
		game.TextIntentFollovers = Add<Text>("TextIntentFollovers", ui);
		game.ProgressFollowers = Picture("ProgressFollowers", ui).gameObject;
		Add<Button>("ButtonTop", ui);

		game.BonusVOn = Art("bonus_v_on");
		game.BonusVOnPush = Art("bonus_v_on_push");
		game.BonusFOn = Art("bonus_f_on");
		game.BonusFOnPush = Art("bonus_f_on_push");
		game.BonusV = Picture("BonusV", ui, "bonus_v_on");
		game.BonusV.gameObject.AddComponent<BonusV>();
		game.BonusF = Picture("BonusF", ui, "bonus_f_on");
		Picture("Lock1", game.BonusF.transform);
		game.BonusF.gameObject.AddComponent<BonusF>().lock2 = Picture("Lock2", game.BonusF.transform).gameObject;

		GameObject message = Panel("Message", ui);
		message.AddComponent<Message>().TextMessage = Add<Text>("Text", message.transform);
		GameObject tutorial = Panel("TutorialGame", ui);
		tutorial.AddComponent<TutorialGame>().TextTutorial = Add<Text>("Text", tutorial.transform);
		game.Info = Panel("Info", ui);
		Add<Text>("Text", game.Info.transform);

		game.PanelEditVideo = Panel("PanelEditVideo", ui);
		foreach (string button in new[] { "ButtonPlay", "ButtonEdit", "ButtonDelete", "ButtonAddADV" })
			Picture(button, game.PanelEditVideo.transform);
		game.ButtonAddADV = GameObject.Find("ButtonAddADV");
		game.DialogAds = Dialog("DialogAds", ui, out game.TextDialogAds);
		game.DialNewClip = Dialog("DialNewClip", ui, out game.TextDialAddADV);
		Label(Add<Button>("ButtonBack", ui).gameObject, "cancel");

		// Prefabs
		GameObject viewPoint = Asset(Picture("ViewPoint", null, "point").gameObject);
		GameObject levelUp = Asset(Obj("LevelUp", null));
		levelUp.AddComponent<CanvasGroup>();
		LevelUp up = levelUp.AddComponent<LevelUp>();
		up.TextLevel = Add<Text>("Text", levelUp.transform);
		up.speed = 100;

		GameObject clip = Asset(Obj("ClipTemplate", null));
		clip.AddComponent<Animator>().enabled = false;
		Item item = clip.AddComponent<Item>();
		item.ViewPoint = viewPoint;
		item.LevelUp = levelUp;
		Transform bg = Picture("ClipBg", clip.transform, "clip_bg").transform;
		Add<Image>("Clip", bg);
		Add<Text>("Text", bg);
		Add<Image>("Frame", bg);
		Add<Text>("TextName", clip.transform);
		Add<Text>("TextCountViews", clip.transform);
		Picture("ADV", clip.transform).gameObject.SetActive(false);
		game.ClipTemplate = clip;
		game.Space = Asset(Picture("Space", null, "space").gameObject);

		GameObject messageGift = Asset(Panel("MessageGift", null));
		messageGift.AddComponent<MessageGift>().TextMessage = Add<Text>("Text", messageGift.transform);
		game.PanelGift = Asset(Obj("PanelGift", null));
		Picture("ShineGift", game.PanelGift.transform);
		for (int i = 0; i < 7; i++)
		{
			Image tile = Picture("Gift" + i, game.PanelGift.transform, "gift_day");
			Gift gift = tile.gameObject.AddComponent<Gift>();
			gift.id = i;
			gift.On = Art("gift_today");
			gift.MessageGift = messageGift;
			gift.ImageGift = Picture("ImageGift", tile.transform, "gift_box");
			gift.TextGift = Add<Text>("TextGift", tile.transform);
			gift.TextGift.gameObject.SetActive(false);
			gift.ShineOn = Picture("ShineOn", tile.transform).gameObject;
			Label(Obj("Day", tile.transform), "day" + (i + 1));
		}
		game.MessageAch = Asset(Achievement("MessageAch"));
		game.MessageAchGP = Asset(Achievement("MessageAchGP"));

		Frame();
	}

	static GameObject Obj(string name, Transform parent)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent);
		return g;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	static GameObject Asset(GameObject prefab)
	{
		Engine.Asset(prefab);
		return prefab;
	}

	static Sprite Art(string name) => new Sprite { name = name };
	static Sprite[] Art(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();

	static Image Picture(string name, Transform parent, string art = null)
	{
		Image image = Add<Image>(name, parent);
		image.sprite = Art(art ?? name);
		return image;
	}

	static void Label(GameObject g, string key)
	{
		g.AddComponent<Text>();
		g.AddComponent<LocalizedText>().key = key;
	}

	static GameObject Panel(string name, Transform parent)
	{
		GameObject panel = Obj(name, parent);
		panel.AddComponent<Animator>().enabled = false;
		return panel;
	}

	static GameObject Dialog(string name, Transform parent, out Text text)
	{
		GameObject dialog = Panel(name, parent);
		text = Add<Text>("Text", dialog.transform);
		Label(Obj("Yes", dialog.transform), "yes");
		Label(Obj("No", dialog.transform), "no");
		return dialog;
	}

	static GameObject Achievement(string name)
	{
		GameObject popup = Panel(name, null);
		MessageAch ach = popup.AddComponent<MessageAch>();
		ach.TextMessage = Add<Text>("TextMessage", popup.transform);
		ach.TextAch = Add<Text>("TextAch", popup.transform);
		ach.Ach = Add<Image>("Ach", popup.transform);
		ach.Firework = Add<ParticleSystem>("Firework", popup.transform);
		ach.TextBonus = Add<Text>("TextBonus", popup.transform);
		ach.resAchGoogle = Art("ach_google", 15);
		ach.resAchView = Art("ach_view", 7);
		ach.resAchFollow = Art("ach_follow", 8);
		ach.resAchClip = Art("ach_clip", 9);
		return popup;
	}

	void Frame(Action input = null)
	{
		if (Ended)
			return;
		Engine.Frame(input);
		if (Engine.RequestedScene != null)
		{
			Debug.Log("scene \"" + Engine.RequestedScene + "\" asked for: this program holds only the game screen");
			Ended = true;
		}
	}

	// The host's input comes in one frame; the next one shows what it did.
	void Input(Action input)
	{
		Frame(input);
		Frame();
	}

	void Frames(float seconds)
	{
		for (float t = 0; t < seconds - Engine.FrameTime / 2; t += Engine.FrameTime)
			Frame();
	}

	/// <summary>Does one typed action and gives the log lines that it caused.</summary>
	public string Do(string action)
	{
		string[] a = action.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (a.FirstOrDefault())
		{
			case "tap":
			case "hold":
				Item item = Object.FindObjectsOfType<Item>().First(i => i.id == int.Parse(a[1]));
				Frame(() => item.OnPointerDown(new PointerEventData()));
				Frames(a[0] == "tap" ? 0 : 2f);
				Input(() => item.OnPointerUp(new PointerEventData()));
				break;
			case "gift":
				Gift gift = Object.FindObjectsOfType<Gift>().First(g => g.id == int.Parse(a[1]));
				Input(() => gift.OnPointerDown(new PointerEventData()));
				break;
			case "click":
				object[] args = a.Skip(2).Select(s => (object)int.Parse(s)).ToArray();
				MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().First(b => b.GetType().GetMethod(a[1], BindingFlags.Public | BindingFlags.Instance)?.GetParameters().Length == args.Length);
				Input(() => target.GetType().GetMethod(a[1]).Invoke(target, args));
				break;
			case "wait":
				Frames(float.Parse(a[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				Input(() => Engine.Press(a[1]));
				break;
			case "pause":
				Input(() =>
				{
					Engine.Pause(true);
					Engine.Pause(false);
				});
				break;
			case "show":
				Debug.Log(Show());
				break;
			case "quit":
				Engine.Quit();
				Ended = true;
				break;
			default:
				Debug.Log("actions: tap N, hold N, gift N, click NAME [INT], wait S, key Cancel, pause, show, quit");
				break;
		}
		string output = string.Join("\n", Engine.Log);
		Engine.Log.Clear();
		return output;
	}

	/// <summary>Each active object under UI that shows a text, a picture or an open panel, by path.</summary>
	static string Show()
	{
		var lines = new List<string>();
		foreach (GameObject g in Engine.SceneObjects().Reverse().Where(g => g.activeInHierarchy))
		{
			string path = g.name;
			bool hidden = false;
			for (Transform t = g.transform; t != null; t = t.parent)
			{
				Animator anim = t.GetComponent<Animator>();
				hidden |= Panels.Contains(t.gameObject.name.Replace("(Clone)", "")) && (!anim.enabled || anim.ToString().Contains("show=False"));
				if (t != g.transform)
					path = t.gameObject.name + "/" + path;
			}
			var parts = new List<string>();
			if (g.GetComponent<Text>() is Text text && text.text != "")
				parts.Add("\"" + text.text + "\"");
			if (g.GetComponent<Image>() is Image image && image.sprite != null)
				parts.Add("[" + image.sprite.name + "]");
			if (g.GetComponent<NatCamPreview>() is NatCamPreview preview && preview.texture != null)
				parts.Add("[" + (preview.texture.name ?? "avatar.png") + " " + preview.texture.width + "x" + preview.texture.height + "]");
			if (g.transform.localScale.x != 1)
				parts.Add("scale " + g.transform.localScale.x.ToString(CultureInfo.InvariantCulture));
			if (g.GetComponent<Animator>() is Animator animator && animator.enabled)
				parts.Add("(" + (animator.ToString() == "" ? "playing" : animator.ToString()) + ")");
			if (path.StartsWith("UI/") && !hidden && parts.Count > 0)
				lines.Add(path + ": " + string.Join(" ", parts));
		}
		return string.Join("\n", lines);
	}
}
