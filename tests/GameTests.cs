/*
 * Drives the game screen through GameScreen.Do with typed actions such as tap, hold, click, wait,
 * show, pause and quit, then checks the Var statics, the saved PlayerPrefs, the live scene objects
 * and the printed log. Each test first calls Open, which writes a key=value data file and fake
 * clip files into a temporary folder named by GAME_DATA and builds a fresh GameScreen. Reopen
 * quits that screen so it saves, then builds another from the saved data. Var, Localizator and the
 * environment variables are process-wide, which is why the assembly runs tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each thing the screen does, through the example's layout and typed actions, on a data file of its own.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own empty temporary folder.
	/// </summary>
	readonly string dir = Directory.CreateTempSubdirectory().FullName;
	GameScreen game;

	// Writes the data file as the other scenes would ("key=value" lines, with n saved clips), then opens the screen.
	GameScreen Open(int clips, string prefs = "isTutorialGame=-1")
	{
		// Open may run several times in one test. It rewrites the data file each time, and the
		// game reads from whatever folder GAME_DATA names.
		Environment.SetEnvironmentVariable("GAME_DATA", dir);
		// CanHaveClips is at least 1, so a screen with no clips still has one slot. Spaces in
		// prefs become line breaks, so a value cannot contain a space. Example: "a=1 b=2" gives
		// the lines a=1 and b=2.
		string data = "CountClips=" + clips + "\nCanHaveClips=" + Math.Max(clips, 1) + "\n" + prefs.Replace(' ', '\n') + "\n";
		for (int i = 0; i < clips; i++)
		{
			File.WriteAllText(Path.Combine(dir, "clip" + i + ".mp4"), "video");
			// Only the video files are written. A clip's preview image exists only when a test
			// writes it, as the opening test does for clip1.
			data += $"video_name{i}=clip{i}\nvideo_path{i}={dir}/clip{i}.mp4\nvideo_preview_path{i}={dir}/clip{i}.png\n";
		}
		File.WriteAllText(Path.Combine(dir, "prefs.txt"), data);
		// These statics outlive the previous test's screen, so they are cleared before the new
		// screen reads the file. Russian is set so that texts such as "ДА" match.
		Var.BonusV = Var.BonusF = false;
		Localizator.activeLanguage = Language.RUSSIAN;
		return game = new GameScreen();
	}

	GameScreen Reopen()
	{
		// Quitting is what saves the progress, so the new screen reads back what the old one had.
		game.Do("quit");
		return game = new GameScreen();
	}

	/// <summary>
	/// Runs the actions in order and joins each one's returned text with a newline. Assertions such
	/// as "sound: Yes\nanalytics ..." depend on that separator.
	/// </summary>
	string Do(params string[] actions) => string.Join("\n", actions.Select(a => game.Do(a)));

	/// <summary>
	/// GameObject.Find sees only active scene objects, so looking up a hidden object fails with a
	/// null reference.
	/// </summary>
	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static Transform Node(string path)
	{
		// Splits only at the first slash. The head is found among active scene objects and the
		// rest by Transform.Find, which also reaches inactive children. Example:
		// "Grid/ClipTemplate(Clone)/ClipBg/Text" finds Grid, then walks
		// ClipTemplate(Clone)/ClipBg/Text below it.
		string[] p = path.Split('/', 2);
		Transform t = GameObject.Find(p[0]).transform;
		return p.Length > 1 ? t.Find(p[1]) : t;
	}
	static string Text(string path) => Node(path).GetComponent<Text>().text;
	/// <summary>
	/// Joins the animator's enabled flag with its string form, giving values that assertions
	/// compare, such as "True show=False".
	/// </summary>
	static string Anim(string name) => Find<Animator>(name).enabled + " " + Find<Animator>(name);
	/// <summary>
	/// Single throws unless exactly one live tile has that id, so this also checks that ids are
	/// unique.
	/// </summary>
	static Item Clip(int id) => Object.FindObjectsOfType<Item>().Single(i => i.id == id);
	static string L(string key) => Localizator.GetTextValue(key);

	const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==";

	[Fact]
	public void OpeningShowsSavedProgressClipsAndAvatar()
	{
		File.WriteAllBytes(Path.Combine(dir, "avatar.png"), Convert.FromBase64String(Png));
		File.WriteAllBytes(Path.Combine(dir, "clip1.png"), Convert.FromBase64String(Png));
		Open(2, "isTutorialGame=-1 UserName=Ann ChanelName=AnnTV CountViews=1500 CountFollowers=2.5 video_views_count0=7 Ach_Button_Google_Level=2");
		// 1500 views show as "1.50K", and 2.5 followers are cut to "2".
		string screen = Do("show");
		foreach (string line in new[] { "TextName: \"Ann\"", "TextChanelName: \"AnnTV\"", "TextViews: \"1.50K\"", "TextFollowers: \"2\"", "TextClips: \"2/2\"",
			"Avatar: [avatar.png 1x1]", "TextIntentFollovers: \"100000\"", "ButtonAch: [ach_google2]", "IntentAch: [ach_google3]", "ClipBg/Clip: [1x1]", "TextCountViews: \"7\"" })
			Assert.Contains(line, screen);
		// One tile a clip, the newest first
		Assert.True(screen.IndexOf("TextName: \"clip1\"") < screen.IndexOf("TextName: \"clip0\""));
		Assert.Equal(2, Object.FindObjectsOfType<Item>().Length);
		Assert.Null(GameObject.Find("Space(Clone)"));

		// With the avatar file gone, the next screen falls back to the default avatar.
		File.Delete(Path.Combine(dir, "avatar.png"));
		Reopen();
		Assert.Contains("UI/Avatar: [default_avatar 2x2]", Do("show"));
	}

	[Fact]
	public void TapEarnsViewsByTheClipRuleDoubledInATrend()
	{
		Open(3, "isTutorialGame=0");
		Do("tap 0");
		// Three clips earn 134 views a tap. At 0.01001 followers a view, that tap gives 134 x
		// 0.01001 = 1.341 followers.
		Assert.Equal(134, Var.CountViews);
		Assert.Equal(134, PlayerPrefs.GetInt("video_views_count0"));
		Assert.Equal(1.341, Var.CountFollowers, 3);
		Clip(1).TrendOn(30);
		// The wait lets the doubling pop-up run: the trending clip earns 2 x 134 = 268.
		Do("tap 1", "wait 0.5");
		Assert.Equal(134 + 268, Var.CountViews);
		Assert.Equal(268, Clip(1).video_views_count);
		// A point pop-up a tap and one a doubling
		Assert.Equal(3, Object.FindObjectsOfType<Image>().Count(i => i.name == "ViewPoint(Clone)"));
		// Past the table the last entry repeats: 90 clips earn 126820 x (90 - 86 + 1)
		Var.CountClips = 90;
		Do("tap 2");
		// The earlier 402 plus 126820 x 5 = 634100.
		Assert.Equal(402 + 634100, Var.CountViews);
	}

	[Fact]
	public void HoldOpensTheEditPanelWithTheAdButtonOnlyForAClipWithoutAnAd()
	{
		// withADV1=1 marks clip 1 as already carrying an ad.
		Open(2, "isTutorialGame=0 withADV1=1");
		Do("hold 0");
		Assert.Equal("True show=True", Anim("PanelEditVideo"));
		Assert.NotNull(GameObject.Find("ButtonAddADV"));
		Assert.Equal(0, Var.CountViews);
		Do("click HidePanelEditVideo", "hold 1");
		Assert.Null(GameObject.Find("ButtonAddADV"));
		Assert.True(Clip(1).transform.Find("ADV").gameObject.activeInHierarchy);
		Do("click HidePanelEditVideo");
		Assert.Equal("True show=False", Anim("PanelEditVideo"));
	}

	[Fact]
	public void DeleteMovesLaterClipsDown()
	{
		Open(3, "isTutorialGame=0 withADV1=1 numberFrame2=3 user_text2=hi");
		Assert.NotNull(GameObject.Find("Space(Clone)"));
		Do("hold 1", "click onClickDeleteVideo");
		Assert.False(File.Exists(dir + "/clip1.mp4"));
		Assert.True(File.Exists(dir + "/clip2.mp4"));
		Assert.Equal(2, Object.FindObjectsOfType<Item>().Length);
		Item moved = Clip(1);
		// Clip 2's name, frame and text move into id 1. Clip 1's ad flag is not carried over, so
		// withADV is 0.
		Assert.Equal(("clip2", 0, 3, "hi"), (moved.video_name, moved.withADV, moved.numberFrame, Text("Grid/ClipTemplate(Clone)/ClipBg/Text")));
		Assert.False(moved.transform.Find("ADV").gameObject.activeInHierarchy);
		Assert.Contains("TextClips: \"2/3\"", Do("show"));
		Assert.Null(GameObject.Find("Space(Clone)"));
		Reopen();
		// The shifted order was saved, so the reopened screen lists clip0 then clip2.
		Assert.Equal(new[] { "clip0", "clip2" }, Object.FindObjectsOfType<Item>().Select(i => i.video_name));
		Do("hold 1", "click onClickDeleteVideo");
		// Down to one clip of three slots, a Space tile shows again.
		Assert.NotNull(GameObject.Find("Space(Clone)"));
		// The tiles handed out in an order unrelated to the ids, the last one trending
		Open(3, "isTutorialGame=0");
		Item first = Clip(0), last = Clip(2);
		// LoadItem swaps the data between the two tiles, so Clip(0) and Clip(2) now refer to the
		// other objects. The trend is forced onto the tile that now holds id 2.
		first.LoadItem(2);
		last.LoadItem(0);
		if (!first.isTrend)
			first.TrendOn(30);
		Do("hold 1", "click onClickDeleteVideo");
		Assert.Equal(("clip0", "clip2"), (Clip(0).video_name, Clip(1).video_name));
		// GameUI's trend counter must still match the number of tiles flagged as trending after
		// the shift.
		Assert.Equal(Object.FindObjectsOfType<Item>().Count(i => i.isTrend), Object.FindObjectOfType<GameUI>().ClipInTrend);
	}

	[Fact]
	public void RecordAsksForTheCameraWithAFreeSlotElseTellsTheFollowersNeeded()
	{
		Open(1, "isTutorialGame=0 CanHaveClips=2");
		Assert.Contains("scene \"VideoCamera\" asked for", Do("click onClickAddVideo"));
		// The new clip's index is the current clip count, here 1.
		Assert.Equal(1, Var.currentVideo);
		Open(1, "isTutorialGame=0 CountFollowers=1");
		Do("click onClickAddVideo");
		// The message ends with the number of followers still needed for the next slot.
		Assert.Equal(L("lock_new_clip") + "2", Text("Message/Text"));
		// Past the slot table, the same target as the slots' rule: 3 x 32090500 x 2 for slot 88
		Var.CountClips = Var.CanHaveClips = 87;
		Do("click onClickAddVideo");
		// The target for slot 88 is 3 x 32090500 x 2. The one follower the data file set is
		// subtracted, so the message shows 192542999.
		Assert.Equal(L("lock_new_clip") + (3 * 32090500 * 2 - 1), Text("Message/Text"));
		Assert.Contains("scene \"VideoCamera\" asked for", Do("hold 0", "click onClickEditVideo"));
		// Editing a clip also asks for the camera scene, and the screen then counts as ended.
		Assert.True(game.Ended);
	}

	[Fact]
	public void PlayPlaysTheClipsVideoFile()
	{
		Open(2, "isTutorialGame=0");
		File.Delete(dir + "/clip1.mp4");
		Assert.Contains("movie player plays " + dir + "/clip0.mp4", Do("hold 0", "click onClickPlayVideo"));
		// Clip 1's file was deleted, so no player starts.
		Assert.DoesNotContain("movie player", Do("hold 1", "click onClickPlayVideo"));
	}

	[Fact]
	public void AdInAClipAddsThousandViewsASlot()
	{
		Open(1, "isTutorialGame=0 CanHaveClips=3 Ach_Follow_Level=1 Ach_Views_Level=1");
		// With the stub's IsReady now false, the dialog's Yes shows a toast instead of an ad.
		Advertisement.isInitialized = false;
		Do("hold 0", "click onClickAddADV");
		Assert.Equal(L("ads_new_clip1") + 3000 + L("ads_new_clip2"), Text("DialNewClip/Text"));
		Assert.Contains("toast: " + L("connecting_no_load"), Do("click onClickAddADVYes"));
		Advertisement.isInitialized = true;
		string log = Do("click onClickAddADVYes");
		Assert.Contains("sound: Yes\nanalytics ads: type=REWARDED_UNITY, place=AddADV, start=True\nad shown: rewardedVideo", log);
		// Three slots at 1000 views each give 3000, credited to both the total and the clip. The
		// ad flag is also set.
		Assert.Equal((3000, 3000, 30f, 1), (Var.CountViews, Clip(0).video_views_count, Var.CountFollowers, Clip(0).withADV));
		Assert.True(Clip(0).transform.Find("ADV").gameObject.activeInHierarchy);
		Var.BonusF = true;
		Do("hold 0", "click onClickAddADV", "click onClickAddADVYes");
		// With the followers bonus on, the second ad's 30 followers become 30 x 1.3 = 39, so the
		// total is 30 + 39 = 69.
		Assert.Equal(69, Var.CountFollowers, 3);
		Do("hold 0", "click onClickAddADV", "click onClickAddADVNo");
		Assert.Equal("True show=False", Anim("DialNewClip"));
		// No closes the dialog without adding views, so the count stays at 6000.
		Assert.Equal(6000, Var.CountViews);
	}

	[Fact]
	public void ViewsBonusDoublesTapsForItsTime()
	{
		Open(1, "isTutorialGame=-1 Ach_Clip_Level=1");
		Do("click onClickBonusVDown");
		Assert.Equal("bonus_v_on_push", Find<Image>("BonusV").sprite.name);
		Assert.Contains("ad shown", Do("click onClickBonusV"));
		Assert.Equal("bonus_v_on", Find<Image>("BonusV").sprite.name);
		Assert.Equal(L("message_bonus_v"), Text("Message/Text"));
		Do("tap 0");
		// One clip earns 1 view a tap, doubled to 2 while the bonus runs.
		Assert.Equal(2, Var.CountViews);
		// While it runs the button does nothing
		Assert.DoesNotContain("ad shown", Do("click onClickBonusV"));
		Do("wait 60", "tap 0");
		// After 60 seconds the bonus has ended: 2 + 1 = 3.
		Assert.Equal(3, Var.CountViews);
		// Once the bonus has expired, the button shows an ad again and sets BonusV.
		Do("click HideMessage", "click onClickBonusV");
		Assert.True(Var.BonusV);
		Assert.Equal("True show=False", Anim("Message"));
	}

	[Fact]
	public void FollowersBonusTakesTwoAds()
	{
		Open(1);
		// Two locks guard this bonus, and each watched ad removes one. Lock2 goes first.
		Do("click onClickBonusFDown", "click onClickBonusF");
		Assert.Equal(string.Format(L("ads_open1"), 2), Text("DialogAds/Text"));
		Assert.Equal("True show=True", Anim("DialogAds"));
		Assert.Contains("ad shown", Do("click onClickAdsYes"));
		Assert.Null(GameObject.Find("Lock2"));
		Assert.False(Var.BonusF);
		// The locks survive a restart
		Reopen();
		Assert.Null(GameObject.Find("Lock2"));
		Do("click onClickBonusF");
		Assert.Equal(string.Format(L("ads_open1"), 1), Text("DialogAds/Text"));
		Do("click onClickAdsYes", "tap 0");
		// One view's followers, 0.01001, are multiplied by the 1.3 bonus.
		Assert.Equal(0.01001f * 1.3f, Var.CountFollowers, 5);
		Assert.Equal(L("message_bonus_f"), Text("Message/Text"));
		Assert.NotNull(GameObject.Find("Lock2"));
		Assert.Equal(2, Var.closeBonusF);
		// While it runs the button does nothing
		Do("click onClickBonusF");
		Assert.Equal("True show=False", Anim("DialogAds"));
		Do("wait 60", "click onClickBonusF");
		Assert.Equal("True show=True", Anim("DialogAds"));
		Assert.DoesNotContain("ad shown", Do("click onClickAdsNo"));
		Assert.Equal("True show=False", Anim("DialogAds"));
	}

	[Fact]
	public void TrendsComeAndGoWithTwoOrMoreClips()
	{
		Open(6);
		Item[] clips = Object.FindObjectsOfType<Item>();
		// Two of the six tiles start out trending.
		Assert.Equal(2, clips.Count(i => i.isTrend));
		var run = new int[6];
		int started = 0;
		for (int second = 1; second <= 180; second++)
		{
			Do("wait 1");
			foreach (Item i in clips)
			{
				// Counts trends that begin after the first second. run holds each tile's
				// consecutive trending seconds, which must never exceed 60.
				started += i.isTrend && run[i.id] == 0 && second > 1 ? 1 : 0;
				run[i.id] = i.isTrend ? run[i.id] + 1 : 0;
				Assert.True(run[i.id] <= 60);
			}
		}
		Assert.True(started > 0);
		Open(1);
		for (int second = 0; second < 130; second += 10)
			Assert.False(Clip(0).isTrend, Do("wait 10"));
	}

	[Fact]
	public void ProgressShowsStatsAchievementsAndNewSlots()
	{
		Open(1, "isTutorialGame=-1 Ach_Clip_Level=1");
		Assert.Null(GameObject.Find("ShineButtonAdd"));
		Var.CountViews = 1000;
		Var.CountFollowers = 20;
		string log = Do("wait 0.1");
		// Each achievement pop-up adds 10 % followers: 20 + 2 + 2
		Assert.Equal(24, Var.CountFollowers);
		Assert.Contains("analytics progress: name=FOLLOWER_ACHIVEMENT, level=0", log);
		Assert.Equal(L("ach_view"), Text("MessageAch(Clone)/TextMessage"));
		Assert.Equal("+ 2" + L("gift1"), Text("MessageAch(Clone)/TextBonus"));
		// The pop-ups raise the follower and views levels and open a second slot.
		Assert.Equal((1, 1, 2), (Var.Ach_Follow_Level, Var.Ach_Views_Level, Var.CanHaveClips));
		Assert.Equal(L("when_new_clip"), Text("Message/Text"));
		Assert.NotNull(GameObject.Find("ShineButtonAdd"));
		string screen = Do("show");
		Assert.Contains("TextViews: \"1.00K\"\nUI/TextFollowers: \"24\"\nUI/TextClips: \"1/2\"", screen);
		// The bar's scale is the followers' share of the next Google goal, 24 of 1000.
		Assert.Contains("ProgressFollowers: [ProgressFollowers] scale 0.024", screen);
		Var.CountFollowers = 1000;
		Do("wait 0.1");
		Assert.NotNull(GameObject.Find("MessageAchGP(Clone)"));
		Assert.Equal("10000", Text("TextIntentFollovers"));
		// Past the slot table the last entry repeats: slot 88 at 3 x 32090500 x 2 followers
		Var.Ach_Button_Google_Level = 15;
		Var.Ach_Follow_Level = 11;
		Var.CanHaveClips = 87;
		// This is just below 3 x 32090500 x 2 = 192543000, so slot 88 stays locked.
		Var.CountFollowers = 190000000;
		Do("wait 0.1");
		Assert.Equal(87, Var.CanHaveClips);
		Var.CountFollowers = 3f * 32090500 * 2;
		Do("wait 0.05");
		Assert.Equal(88, Var.CanHaveClips);
	}

	[Fact]
	public void TheLastGoogleGoalKeepsTheScreenWhole()
	{
		// 29999990 followers at Google level 14. The next 10 followers reach the final 30000000
		// goal.
		Open(2, "isTutorialGame=-1 CountFollowers=29999990 Ach_Button_Google_Level=14 Ach_Follow_Level=11 Ach_Clip_Level=2");
		Var.CountFollowers = 30000000;
		string log = Do("wait 0.1");
		Assert.Equal((15, "30000000"), (Var.Ach_Button_Google_Level, Text("TextIntentFollovers")));
		Assert.NotNull(GameObject.Find("MessageAchGP(Clone)"));
		Reopen();
		// Both logs are checked together for exceptions, from reaching the goal and from reopening
		// after it.
		log += Do("show");
		Assert.DoesNotContain("Exception", log);
		Assert.Equal(("30000000", "ach_google15"), (Text("TextIntentFollovers"), Find<Image>("ButtonAch").sprite.name));
		// With the last goal met, the progress bar stays full.
		Assert.Equal(1, Node("ProgressFollowers").localScale.x);
		Assert.Contains(Object.FindObjectsOfType<Item>(), i => i.isTrend);
	}

	[Fact]
	public void ClosingTheGoogleAchievementAnimatesTheGoalAndSwapsTheButton()
	{
		Open(1, "isTutorialGame=-1 CountFollowers=1000 Ach_Follow_Level=1 Ach_Clip_Level=1");
		Do("click HideMessage");
		Assert.Null(GameObject.Find("MessageAchGP(Clone)"));
		// "True " means enabled with no trigger yet. Clicking SetAch then swaps the button and
		// goal sprites.
		Assert.Equal("True ", Anim("IntentAch"));
		Do("click SetAch");
		Assert.Equal(("ach_google1", "ach_google2"), (Find<Image>("ButtonAch").sprite.name, Find<Image>("IntentAch").sprite.name));
		Var.CountFollowers = 10000;
		Var.Ach_Follow_Level = 11;
		// Reaching 10000 followers raises a second Google achievement. Closing it fires the goal's
		// show trigger.
		Do("wait 0.1", "click HideMessage");
		Assert.Equal("True trigger show", Anim("IntentAch"));
	}

	[Fact]
	public void AchievementsButtonOpensTheList()
	{
		Open(1, "isTutorialGame=0");
		// Opening the achievements list counts as one more ad show.
		int shows = ADS.countADS;
		Assert.Contains("analytics button: screen=GAME_SCREEN, button=OPEN_ACHIVEMENT\nsound: Click\nachievements list opened", Do("click onClickAchiv"));
		Assert.Equal(shows + 1, ADS.countADS);
	}

	[Fact]
	public void LeaderboardGetsTheFollowerCount()
	{
		Open(1, "isTutorialGame=0 CountFollowers=42.7 Ach_Follow_Level=1 Ach_Clip_Level=1");
		// 42.7 followers are reported cut to 42.
		Assert.Contains("score 42 reported to YOUR_LEADERBOARD_ID\nleaderboard YOUR_LEADERBOARD_ID: 42", Do("click onClickTop"));
	}

	[Fact]
	public void TutorialStepsMoveByTapsAndByProgress()
	{
		Open(0, "");
		Assert.Equal(L("rule3_0"), Text("TutorialGame/Text"));
		// Steps 0 to 6 move on one click each.
		for (int i = 1; i <= 6; i++)
		{
			Do("click onClickTutorial");
			Assert.Equal(L("rule3_" + i), Text("TutorialGame/Text"));
		}
		// Waiting steps stay until the camera scene records a clip
		Do("click onClickTutorial");
		Assert.Equal(9, PlayerPrefs.GetInt("isTutorialGame"));
		Open(1, "isTutorialGame=9");
		Assert.Equal(L("rule3_7"), Text("TutorialGame/Text"));
		// One tap's followers lift 0.99 over 1. That opens slot 2 and moves the tutorial to step
		// 8.
		Var.CountFollowers = 0.99f;
		Do("tap 0");
		Assert.Equal((L("rule3_8"), 2), (Text("TutorialGame/Text"), Var.CanHaveClips));
		Do("click onClickTutorial");
		Assert.Equal(L("rule3_9"), Text("TutorialGame/Text"));
		Open(2, "isTutorialGame=13");
		Assert.Equal(L("rule3_10"), Text("TutorialGame/Text"));
		Do("click onClickTutorial");
		Assert.Equal("True show=False", Anim("TutorialGame"));
		// 990 views plus one tap lead to step 12. A hold gives step 13, and 2000 views give step
		// 14.
		Var.CountViews = 990;
		Do("tap 0");
		Assert.Equal(L("rule3_12"), Text("TutorialGame/Text"));
		Do("hold 0");
		Assert.Equal(L("rule3_13"), Text("TutorialGame/Text"));
		Var.CountViews = 2000;
		Do("wait 0.1");
		Assert.Equal(L("rule3_14"), Text("TutorialGame/Text"));
		Do("click onClickTutorial");
		Assert.Equal("True show=False", Anim("TutorialGame"));
		Assert.NotNull(GameObject.Find("PanelGift(Clone)"));
		Reopen();
		// Finishing saves -1, and the panel stays hidden on the next start.
		Assert.Equal((-1, "False "), (Var.isTutorialGame, Anim("TutorialGame")));
		Assert.Equal(1, Object.FindObjectsOfType<Item>().Count(i => i.isTrend));
	}

	[Fact]
	public void DailyGiftIsGivenOnceAndRemembered()
	{
		Open(1, "isTutorialGame=0 Ach_Views_Level=1 Ach_Clip_Level=1");
		Do("click ShowGift");
		Assert.Equal(7, Object.FindObjectsOfType<Gift>().Length);
		Assert.Equal("gift_today", Find<Image>("Gift0").sprite.name);
		// Gift 3 is not today's, so taking it adds nothing.
		Do("gift 3");
		Assert.Equal(0, Var.CountViews);
		Do("gift 0");
		Assert.Equal(L("message_gift") + "\n+1000" + L("gift0"), Text("MessageGift(Clone)/Text"));
		Assert.Equal(1000, Var.CountViews);
		Assert.Null(GameObject.Find("PanelGift(Clone)"));
		Do("click HideMessage");
		Assert.Null(GameObject.Find("MessageGift(Clone)"));
		// A second take of the same gift adds nothing, and its tile shows the amount already
		// given.
		Do("click ShowGift", "gift 0");
		Assert.Equal(("+1000", 1000), (Text("Gift0/TextGift"), Var.CountViews));
		Do("click ClosePanel");
		Assert.Null(GameObject.Find("PanelGift(Clone)"));
		Reopen();
		Do("click ShowGift");
		Assert.Equal("+1000", Text("Gift0/TextGift"));
	}

	[Fact]
	public void InfoButtonsShowTheirTexts()
	{
		Open(1, "isTutorialGame=0");
		// Each entry pairs an Info button's suffix with its text key's suffix.
		foreach (string info in new[] { "NameUser:name_user", "NameChanel:name_chanel", "Views:view", "Follower:follow", "Avatar:ava", "Intent:intent", "Progress:progress", "Clip:clip" })
		{
			Do("click Info" + info.Split(':')[0]);
			Assert.Equal(L("info_" + info.Split(':')[1]), Text("Info/Text"));
		}
		Assert.StartsWith("True trigger show", Anim("Info"));
	}

	[Fact]
	public void BackSavesAndAsksForTheProfile()
	{
		Open(1, "isTutorialGame=0");
		// One tap's view is saved before the profile scene is asked for.
		string log = Do("tap 0", "click onClickBack");
		Assert.Contains("banner hidden\nscene \"User\" asked for", log);
		Assert.Equal(1, PlayerPrefs.GetInt("CountViews"));
		Open(1, "isTutorialGame=0");
		// The Cancel key behaves like the back button.
		Assert.Contains("banner hidden\nscene \"User\" asked for", Do("key Cancel"));
	}

	[Fact]
	public void ProgressIsSavedOnPauseAndQuit()
	{
		Open(2, "isTutorialGame=0");
		Do("tap 0", "tap 0", "tap 1", "pause");
		// Two clips earn 67 a tap, and three taps give 201.
		Assert.Equal(201, PlayerPrefs.GetInt("CountViews"));
		Var.CanHaveClips = 3;
		Reopen();
		// 201 x 0.01001 = 2.012 followers. Clip 0 had two taps, 134, and clip 1 had one, 67. The
		// slot count set after the pause is saved by the quit in Reopen.
		Assert.Equal((201, 2.012f, 134, 67, 3), (Var.CountViews, (float)Math.Round(Var.CountFollowers, 3), Clip(0).video_views_count, Clip(1).video_views_count, Var.CanHaveClips));
		Assert.Equal((1, 2, 1), (Var.Ach_Follow_Level, Var.Ach_Clip_Level, Var.Ach_Follow[0]));
	}

	[Fact]
	public void LabelsAndSpritesFollowTheLanguage()
	{
		Open(1, "isTutorialGame=0");
		Assert.Equal("ДА", Text("DialogAds/Yes"));
		Localizator.activeLanguage = Language.ENGLISH;
		// Giving the Yes label the key "no" under English shows "NO".
		Node("DialogAds/Yes").GetComponent<LocalizedText>().setKey("no");
		Assert.Equal("NO", Text("DialogAds/Yes"));
		Assert.Equal("Sprites/button_start_en", Localizator.GetSpriteValue("button_start").name);
		Localizator.activeLanguage = Language.RUSSIAN;
		Assert.Equal("Sprites/button_start_ru", Localizator.GetSpriteValue("button_start").name);
	}

	[Fact]
	public void ViewsAchievementAndConnectionErrorHaveTextInBothLanguages()
	{
		foreach (Language language in new[] { Language.RUSSIAN, Language.ENGLISH })
		{
			Localizator.activeLanguage = language;
			Assert.NotEmpty(L("ach_view"));
			Assert.NotEmpty(L("connecting_error"));
		}
		Open(1, "isTutorialGame=0 Ach_Clip_Level=1");
		Localizator.activeLanguage = Language.ENGLISH;
		Var.CountViews = 1000;
		Do("wait 0.1");
		Assert.Equal("Great job! You became even cooler!", Text("MessageAch(Clone)/TextMessage"));
	}

	[Fact]
	public void NewClipShowsOneRisingFadingUpBadge()
	{
		// Set before Open, so the new screen shows the badge for its latest clip: with two clips,
		// "UP2".
		Var.isUpVideo = true;
		Open(2, "isTutorialGame=-1 Ach_Clip_Level=2");
		Do("wait 1.9");
		Assert.Equal("UP2", Text("LevelUp(Clone)/Text"));
		Assert.Single(Object.FindObjectsOfType<LevelUp>());
		// Part way through, the badge has moved up and faded.
		Assert.True(Find<CanvasGroup>("LevelUp(Clone)").alpha < 1);
		Assert.True(Node("LevelUp(Clone)").position.y > 0);
		Do("wait 0.3");
		Assert.Empty(Object.FindObjectsOfType<LevelUp>());
	}

	// Runs the start as its users do, with these typed lines, and returns what it printed.
	static string Start(params string[] lines)
	{
		// The console is swapped so the entry point reads these lines as typed input. It is
		// restored in finally even if the run throws.
		TextReader input = Console.In;
		TextWriter output = Console.Out;
		var printed = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Console.SetOut(printed);
		try
		{
			// Invoked with no arguments, as for an entry point without parameters.
			typeof(GameScreen).Assembly.EntryPoint.Invoke(null, null);
		}
		finally
		{
			Console.SetIn(input);
			Console.SetOut(output);
		}
		return printed.ToString();
	}

	[Fact]
	public void TheStartPlaysTheCameraScenesReturnAndTakesOnlyALanguagesName()
	{
		Open(3, "isTutorialGame=-1 Ach_Clip_Level=2");
		// A number in place of a language name. GAME_NEW_CLIP makes the first start show the badge
		// for the third clip, "UP3".
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", "5");
		Environment.SetEnvironmentVariable("GAME_NEW_CLIP", "1");
		try
		{
			string first = Start("wait 1.2", "show");
			Assert.Contains("UI/LevelUp(Clone)/Text: \"UP3\"", first);
			// Without the flag the second start shows no badge, even though the data folder is the
			// same.
			Environment.SetEnvironmentVariable("GAME_NEW_CLIP", null);
			string second = Start("wait 1.2", "show");
			Assert.DoesNotContain("LevelUp", second);
			// A number is no language: the texts stay Russian, and the names saved by the first start too.
			Assert.Contains("UI/TextName: \"" + L("user_name") + "\"", second);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
			Environment.SetEnvironmentVariable("GAME_NEW_CLIP", null);
		}
	}

	[Fact]
	public void MessageShowsAndHides()
	{
		Open(1, "isTutorialGame=0 Ach_Clip_Level=1");
		Find<Message>("Message").ShowMessage("hi");
		Assert.Equal(("hi", "True show=True"), (Text("Message/Text"), Anim("Message")));
		Do("click HideMessage");
		Assert.Equal("True show=False", Anim("Message"));
	}

	[Fact]
	public void NumbersAreFormattedForCallers()
	{
		// Whole thousands and millions are cut down, not rounded: 1999 gives "1K" and 2500000
		// gives "2M". Values under 1000, and negatives, print as they are.
		Assert.Equal(new[] { "1K", "2M", "999", "-5" }, new[] { 1999, 2500000, 999, -5 }.Select(Var.formatPoint));
		// Floats keep two decimals: 1234.5 gives "1.23K". 999.9 stays under 1000 and prints as
		// "999".
		Assert.Equal(new[] { "1.23K", "2.50M", "999" }, new[] { 1234.5f, 2500000f, 999.9f }.Select(Var.formatPointFloat));
	}
}
