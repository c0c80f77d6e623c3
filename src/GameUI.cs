using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using NatCamU.Core.UI;
using System.Collections;
using UnityEngine.Advertisements;

/// <summary>
/// Main game screen: shows channel stats, builds one Item per recorded clip, drives random trends,
/// bonus and rewarded-ad flows, achievements and the leaderboard, and saves bonus state on destroy
/// or pause.
/// </summary>
public class GameUI : MonoBehaviour
{
	//UI объекты
	public Text TextViews;
	public Text TextClips;
	public Text TextFollowers;
	public Text TextName;
	public Text TextChanelName;

	public NatCamPreview UserAvatar;

	public GameObject ClipTemplate;
	public Texture2D DefaultAvatar;

	public GameObject Space;
	public GameObject Grid;

	public GameObject PanelEditVideo;

	public GameObject DialogAds;
	public Text TextDialogAds;

	public Text TextIntentFollovers;
	public GameObject ProgressFollowers;

	public Button AddNewClip;

	GameObject sp;

	//текущая точка по CanHave и после ролика
	int current_point;

	//количество роликов в тренде. Для исправления фитча с обнулением аура. 
	public int ClipInTrend;

	public GameObject MessageAch;
	public GameObject MessageAchGP;

	//пустой объект, панель для проверки и получения подарка
	public GameObject PanelGift;

	public GameObject ShineButtonAdd;
	public GameObject ButtonAddADV;

	public GameObject DialNewClip;
	public Text TextDialAddADV;

	//обекты для ачивок гугл
	public Image IntentAch;
	public Image ButtonAch;
	public Sprite[] resAchGoogle;

	public GameObject Info;

	//бонусы
	public Sprite BonusVOn;
	public Sprite BonusVOnPush;
	public Sprite BonusFOn;
	public Sprite BonusFOnPush;

	public Image BonusV;
	public Image BonusF;

	private string ModeDial;

	private void Start()
	{
		if (ADS.bannerView != null)
		{
			ADS.bannerView.Show();
		}

		//Обнулим количество роликов в тренде
		ClipInTrend = 0;

		//Или - покажет картинку автора канала
		SetAvatar();
		//задаем имя юзера
		TextName.text = Var.UserName;
		//и имя канала
		TextChanelName.text = Var.ChanelName;

		//Загружаем ролики
		SetClips();

		//Estimated needed subscribers
		TextIntentFollovers.text = GoogleGoal().ToString();

		//Только если мы не проходим обучение
		if (Var.isTutorialGame < 0)
		{
			//Таймер для проверки наличия трендов
			StartCoroutine(TimerTrend());
		}

		//задаем первичное состояние кнопки гугл
		//первая картинка готова, вторая магазин
		if (Var.Ach_Button_Google_Level + 1 < resAchGoogle.Length)
		{
			IntentAch.sprite = resAchGoogle[Var.Ach_Button_Google_Level + 1];
		}
		ButtonAch.sprite = resAchGoogle[Var.Ach_Button_Google_Level];
	}

	public void changeIntentButton()
	{
		ButtonAch.sprite = resAchGoogle[Var.Ach_Button_Google_Level];

		if (Var.Ach_Button_Google_Level + 1 < resAchGoogle.Length)
		{
			IntentAch.sprite = resAchGoogle[Var.Ach_Button_Google_Level + 1];
		}
	}

	public void ShowGift()
	{
		//вместо анимации просто показать объект ВСЕГДА при запуске игры на главном экране. будем все проверять уже там
		Var.day = 0;
		Instantiate(PanelGift, GameObject.Find("UI").transform);
	}

	//Функция отображения роликов
	public void SetClips()
	{
		// Clips are instantiated from the last index down to 0, so the newest clip sits first in
		// the grid.
		for (int i = Var.CountClips - 1; i >= 0; i--)
		{
			//Одивидуальный Item
			Item clip = Instantiate(ClipTemplate, Grid.transform).GetComponent<Item>();
			//Устанавливаем данные
			clip.LoadItem(i);
			//И отображаем
			clip.ShowItem();
		}

		// The spacer has to be added after all items so it lands at the end of the grid.
		SetSpace();
	}

	/// <summary>
	/// An odd clip count gets one spacer to even out the two-column layout. Only the latest spacer
	/// is tracked in sp, so calling this twice with an odd count leaves an extra spacer behind.
	/// </summary>
	void SetSpace()
	{
		//Функция добавляет объект space для равномерного отображения роликов
		if (Var.CountClips % 2 == 1)
		{
			sp = Instantiate(Space, Grid.transform);
		}
		else if (sp!=null)
		{
			Destroy(sp);
		}
	}

	/*********************
	 * Логика профиля
	 * *******************/

	public void SetAvatar()
	{
		//Если существует файл автара - то это наша картинка - отображаем
		if (File.Exists(Var.PathUserAvatar))
		{
			byte[] fileData = File.ReadAllBytes(Var.PathUserAvatar);
			Texture2D tex = new Texture2D(2, 2);
			tex.LoadImage(fileData);
			UserAvatar.Apply(tex, NatCamU.Core.Orientation.Rotation_0, NatCamU.Core.ScaleMode.FillView);
		}
		else
		{
			//Попробую так!
			UserAvatar.Apply(DefaultAvatar, NatCamU.Core.Orientation.Rotation_0, NatCamU.Core.ScaleMode.FillView);
		}
	}

	/// <summary>
	/// Marks random clips as trending until ClipInTrend reaches clips.Length / 5 + 1. For example,
	/// 7 clips give 7 / 5 + 1 = 2 trending clips. A single clip never trends.
	/// </summary>
	public void StartTrend()
	{
		Item[] clips = GameObject.FindObjectsOfType<Item>();

		if (clips.Length > 1)
		{
			//выберем какое-то количество роликов на тренд
			int targetClipInTrend = clips.Length / 5 + 1;

			// The loop only ends once ClipInTrend has grown, so TrendOn must increase it. If every
			// clip is already trending while the target is unmet, the loop never exits.
			while (ClipInTrend < targetClipInTrend)
			{
				//выберем случайным образом ролик и выставим тренд
				//будем выбирать пока всего количества не будет достигнуто
				int randClip = Random.Range(0, clips.Length);
				if (!clips[randClip].isTrend)
				{
					// Trend length is random in [15, 60): Random.Range with int arguments excludes
					// the upper bound.
					clips[randClip].TrendOn(Random.Range(15, 60));
				}
			}
		}
	}


	//Таймер для проверки трендов
	IEnumerator TimerTrend()
	{
		while (true)
		{
			StartTrend();
			// The next check comes 50 to 119 whole seconds later. The coroutine runs for the life
			// of this object.
			yield return new WaitForSeconds(Random.Range(50, 120));
		}
	}

	void ShowInfo(string _info)
	{
		Info.transform.Find("Text").GetComponent<Text>().text = _info;
		//ресет анимации если была добавлена вручную, если нет - добавляем
		if (Info.GetComponent<Animator>().enabled)
		{
			Info.GetComponent<Animator>().SetTrigger("show");
		}
		else
		{
			Info.GetComponent<Animator>().enabled = true;
		}
	}

	/*********************
	 * Логика действий с видео
	 * *******************/

	public void onClickAddVideo()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "AddVIDEO");

		FindObjectOfType<SoundBar>().Click.Play();

		//можем ли мы добавить еще
		if (Var.CountClips < Var.CanHaveClips)
		{
			//установим какой клип будем добавлять и загрузим сцену
			Var.isBeginVideo = true;
			// The new clip takes the next free index, equal to the current count.
			Var.currentVideo = Var.CountClips;
			SceneManager.LoadScene("VideoCamera");
		}
		else
		{
			//Или выведем сообщение о том сколько нужно набрать подписчиков
			FindObjectOfType<Message>().ShowMessage(Localizator.GetTextValue("lock_new_clip") + (Var.WHEN_YOU_CAN_MAKE_CLIP[System.Math.Min(Var.CanHaveClips, Var.WHEN_YOU_CAN_MAKE_CLIP.Length) - 1] * 3 * System.Math.Max(1, Var.CanHaveClips - Var.WHEN_YOU_CAN_MAKE_CLIP.Length + 1) - (int)Var.CountFollowers));
		}
	}

	//Функции бонусов
	public void onClickBonusVDown()
	{
		if (FindObjectOfType<BonusV>().bonusOpen)
		{
			BonusV.sprite = BonusVOnPush;
		}
	}
	public void onClickBonusV()
	{
		AnalHelper.SendContentEvent("BONUS", 1);

		if (FindObjectOfType<BonusV>().bonusOpen)
		{
			BonusV.sprite = BonusVOn;

			AnalHelper.SendContentEvent("BONUS", "BOOST_WATCHING");

			// The first use is free and starts the bonus at once. After that, each use goes
			// through a rewarded ad.
			if (Var.closeBonusV == 0)
			{
				FindObjectOfType<SoundBar>().Bonus.Play();
				Var.closeBonusV = 1;
				FindObjectOfType<BonusV>().BonusBegin();
			}
			else
			{
				FindObjectOfType<SoundBar>().Click.Play();
				ModeDial = "BonusV";
				onClickAdsYes();
			}
		}
	}
	public void onClickBonusFDown()
	{
		if (FindObjectOfType<BonusF>().bonusOpen)
		{
			BonusF.sprite = BonusFOnPush;
		}
	}
	public void onClickBonusF()
	{
		AnalHelper.SendContentEvent("BONUS", 2);

		if (FindObjectOfType<BonusF>().bonusOpen)
		{
			BonusF.sprite = BonusFOn;

			AnalHelper.SendContentEvent("BONUS", "BOOST_FOLLOWERS");

			if (Var.closeBonusF == 0)
			{
				FindObjectOfType<SoundBar>().Bonus.Play();
				// After the free first use the follower bonus is locked behind two ads.
				// HandleShowResult counts this down to 0.
				Var.closeBonusF = 2;
				FindObjectOfType<BonusF>().BonusBegin();
			}
			else
			{
				FindObjectOfType<SoundBar>().Click.Play();

				ModeDial = "BonusF";
				// The dialog shows how many ads are still needed to unlock the follower bonus.
				TextDialogAds.text = string.Format(Localizator.GetTextValue("ads_open1"), Var.closeBonusF);
				DialogAds.GetComponent<Animator>().enabled = true;
				DialogAds.GetComponent<Animator>().SetBool("show", true);
			}
		}
	}

	//Функция показа панели редактирования. В качестве входного параметра информация о том есть ли у пользователя объекты без рекламы
	public void ShowPanelEditVideo(int withADV)
	{
		if (Var.isTutorialGame == 17)
		{
			Var.isTutorialGame = 18;
			FindObjectOfType<TutorialGame>().Show();
		}

		FindObjectOfType<SoundBar>().Click.Play();
		//просто если КАКОЙ-ТО объект без рекламы показываем кнопку рекламы
		if (withADV == 0)
		{
			ButtonAddADV.SetActive(true);
		}
		else
		{
			ButtonAddADV.SetActive(false);
		}
		PanelEditVideo.GetComponent<Animator>().enabled = true;
		PanelEditVideo.GetComponent<Animator>().SetBool("show", true);

	}

	//Закрыть панель без действий
	public void HidePanelEditVideo()
	{
		PanelEditVideo.GetComponent<Animator>().SetBool("show", false);
	}

	//Удаление
	public void onClickDeleteVideo()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "DELETE_VIDEO");

		FindObjectOfType<SoundBar>().Click.Play();
		HidePanelEditVideo();

		//убираем и сдвигаем видеофайлы
		Var.CountClips--;
		// FindObjectsOfType promises no order, so the tiles are sorted by id to index them by it.
		Item[] clips = GameObject.FindObjectsOfType<Item>();
		System.Array.Sort(clips, (a, b) => a.id.CompareTo(b.id));

		if (File.Exists(clips[Var.currentVideo].video_preview_path))
		{
			File.Delete(clips[Var.currentVideo].video_preview_path);
		}

		if (File.Exists(clips[Var.currentVideo].video_path))
		{
			File.Delete(clips[Var.currentVideo].video_path);
		}

		// Shifts each later clip's data down one slot so indices stay dense, then removes the
		// now-duplicate last item.
		for (int i = Var.currentVideo; i < Var.CountClips; i++)
		{

			clips[i].video_name = clips[i + 1].video_name;
			clips[i].video_path = clips[i + 1].video_path;
			clips[i].video_preview_path = clips[i + 1].video_preview_path;

			clips[i].video_views_count = clips[i + 1].video_views_count;
			clips[i].user_text = clips[i + 1].user_text;
			clips[i].withADV = clips[i + 1].withADV;
			clips[i].numberFrame = clips[i + 1].numberFrame;
			clips[i].numberFilter = clips[i + 1].numberFilter;
			clips[i].ShowItem();
		}
		// A trend on the removed tile ends with it, so ClipInTrend counts only the tiles left.
		if (clips[Var.CountClips].isTrend)
			clips[Var.CountClips].TrendOff();
		Destroy(clips[Var.CountClips].gameObject);

		// The count parity has changed, so the spacer is added or removed to match.
		SetSpace();
	}

	//Редактирование видеофайла (причем можно только в том случае если у него нет рекламы)
	public void onClickEditVideo()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "EDIT_VIDEO");

		Var.isBeginVideo = true;
		FindObjectOfType<SoundBar>().Click.Play();
		SceneManager.LoadScene("VideoCamera");
	}

	//Запуск видео
	public void onClickPlayVideo()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "WATCH_VIDEO");

		FindObjectOfType<SoundBar>().Click.Play();
		HidePanelEditVideo();
		Item[] clips = GameObject.FindObjectsOfType<Item>();
		foreach (Item i in clips)
		{
			if (i.id == Var.currentVideo && File.Exists(i.video_path))
			{
				Handheld.PlayFullScreenMovie(i.video_path, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
			}
		}
	}

	//Показ панели для добавление рекламы
	public void onClickAddADV()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "AddADV");

		FindObjectOfType<SoundBar>().Click.Play();
		HidePanelEditVideo();
		//рассчет +1000 сл к просмотрам * кол-во слотов
		DialNewClip.GetComponent<Animator>().enabled = true;
		DialNewClip.GetComponent<Animator>().SetBool("show", true);
		// The ad reward scales with slots. For example, 3 slots give 1000 * 3 = 3000 views. The
		// value is kept for HandleShowResult.
		current_point = 1000 * Var.CanHaveClips;
		TextDialAddADV.text = Localizator.GetTextValue("ads_new_clip1") + current_point + Localizator.GetTextValue("ads_new_clip2");
		ModeDial = "AddADV";
	}

	public void onClickAddADVYes()
	{
		FindObjectOfType<SoundBar>().Yes.Play();
		if (Advertisement.isInitialized && Advertisement.IsReady())
		{
			AnalHelper.SendAdsEvent(AnalHelper.AdsType.REWARDED_UNITY, ModeDial, true);

			DialNewClip.GetComponent<Animator>().SetBool("show", false);
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;

			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			FindObjectOfType<ADS>().GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("connecting_no_load"));
		}
	}

	public void onClickAddADVNo()
	{
		FindObjectOfType<SoundBar>().No.Play();
		DialNewClip.GetComponent<Animator>().SetBool("show", false);
	}

	//Open achivments
	public void onClickAchiv()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", "OPEN_ACHIVEMENT");

		FindObjectOfType<SoundBar>().Click.Play();
		FindObjectOfType<ADS>().Show("Ach");
	}

	//Список лидеров
	public void onClickTop()
	{
		AnalHelper.SendButtonEvent("GAME_SCREEN", AnalHelper.StandartButton.TOP);

		FindObjectOfType<SoundBar>().Click.Play();

		// Advances the shared ad counter even though no ad is shown here.
		ADS.countADS++;
		
		FindObjectOfType<SoundBar>().Click.Play();
		// The follower count is truncated to int before reporting, so fractional followers are
		// dropped.
		Social.ReportScore((int)Var.CountFollowers, "YOUR_LEADERBOARD_ID", (bool success) =>
		{
			if (success)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}
			else
			{
				GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("connecting_error"));
			}
		});
	}

	//Обработка кликов на диалогово окно
	public void onClickAdsYes()
	{
		FindObjectOfType<SoundBar>().Yes.Play();
		if (Advertisement.isInitialized && Advertisement.IsReady())
		{
			AnalHelper.SendAdsEvent(AnalHelper.AdsType.REWARDED_UNITY, ModeDial, true);

			DialogAds.GetComponent<Animator>().SetBool("show", false);
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;

			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			FindObjectOfType<ADS>().GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("connecting_no_load"));
		}
	}
	/// <summary>
	/// ModeDial, set before the ad, decides which reward applies. Skipped or failed ads give
	/// nothing apart from the analytics event.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		AnalHelper.SendAdsEvent(AnalHelper.AdsType.REWARDED_UNITY, ModeDial, false);

		switch (result)
		{
			case ShowResult.Finished:
				switch (ModeDial)
				{
					case "BonusV":
						// Going from 1 to 0 here lets the call below take the free-start branch
						// and begin the bonus.
						Var.closeBonusV--;
						onClickBonusV();

						//Если этот первый раз - выведем сообщеие
						if (Var.isFirstBonusV == 1)
						{
							Var.isFirstBonusV = 0;
							PlayerPrefs.SetInt("isFirstBonusV", Var.isFirstBonusV);
							FindObjectOfType<Message>().ShowMessage(Localizator.GetTextValue("message_bonus_v"));
						}

						break;

					case "BonusF":
						// Each finished ad removes one lock. At 1, the second lock icon is hidden.
						// At 0, the bonus starts.
						Var.closeBonusF--;
						if (Var.closeBonusF == 0)
						{
							onClickBonusF();

							//Если этот первый раз - выведем сообщеие
							if (Var.isFirstBonusF == 1)
							{
								Var.isFirstBonusF = 0;
								PlayerPrefs.SetInt("isFirstBonusF", Var.isFirstBonusF);
								FindObjectOfType<Message>().ShowMessage(Localizator.GetTextValue("message_bonus_f"));
							}
						}
						else if (Var.closeBonusF == 1)
						{
							FindObjectOfType<BonusF>().lock2.SetActive(false);
						}
						break;

					case "AddADV":
						//устанавливаем флаг наличия рекламы для видеофайла
						//добавляем точки просмотра + рассчитываем требующих подписчиков и подписываем
						Item[] clips = GameObject.FindObjectsOfType<Item>();
						foreach (Item i in clips)
						{
							if (i.id == Var.currentVideo)
							{
								i.withADV = 1;
								Var.CountViews += current_point;
								i.video_views_count += current_point;
								if (Var.BonusF)
								{
									// Followers are 1% of the views granted, or 1.3% with the
									// bonus. For example, 3000 views give 30, or 39 with the
									// bonus.
									Var.CountFollowers += current_point * 0.01f * 1.3f;//бонус +30%
								}
								else
								{
									Var.CountFollowers += current_point * 0.01f;
								}
								i.ShowItem();
							}
						}
						break;
				}
				break;
			default:
				break;
		}
	}

	public void onClickAdsNo()
	{
		FindObjectOfType<SoundBar>().No.Play();
		DialogAds.GetComponent<Animator>().SetBool("show", false);
	}

	//Возращаемся

	public void onClickBack()
	{
		FindObjectOfType<SoundBar>().Click.Play();

		//ADS banner hide
		if (ADS.bannerView != null)
		{
			ADS.bannerView.Hide();
		}

		SceneManager.LoadScene("User");
	}

	/// <summary>
	/// Runs every frame: handles the back key, the add-button shine, the stat texts and all
	/// progress and achievement checks.
	/// </summary>
	void LateUpdate()
	{
		if (Input.GetButtonDown("Cancel"))
		{
			onClickBack();
		}

		// The shine appears only when a slot is free and the tutorial is finished, which is marked
		// by a negative isTutorialGame.
		if (Var.CountClips < Var.CanHaveClips && Var.isTutorialGame<0) //Только если готово к просмотру
		{
			ShineButtonAdd.SetActive(true);
		}
		else
		{
			ShineButtonAdd.SetActive(false);
		}

		UpdateInf();
		UpdateProgress();
	}

	void UpdateProgress()
	{

		//Google achivments
		CheckAchGoogle();
		//Follow achivments
		CheckAchFollow();
		//Watch achivments
		CheckAchView();
		//Video achivments
		CheckAchClip();



		//Check the tutorial circumstances
		//1-st step
		if (Var.CountFollowers >= 1 && Var.isTutorialGame == 10)
		{
			//Set rellocation
			Var.isTutorialGame = 12;
			//You can have new clip
			Var.CanHaveClips++;
			//Show tutorial
			FindObjectOfType<TutorialGame>().Show();
		}

		//2-step
		if (Var.CountViews >= 1000 && Var.isTutorialGame == 15)
		{
			// Tutorial steps only move forward. Each check matches one exact step, so every step
			// fires once.
			Var.isTutorialGame = 17;
			FindObjectOfType<TutorialGame>().Show();
		}

		if (Var.CountViews >= 2000 && Var.isTutorialGame == 18)
		{
			Var.isTutorialGame = 19;
			FindObjectOfType<TutorialGame>().Show();
		}


		//This algorithms calcs the ability to made new clips
		if (Var.CanHaveClips <= Var.WHEN_YOU_CAN_MAKE_CLIP.Length)
		{
			// Slot n unlocks at 3 times table entry n-1. Only one slot unlocks per frame, so a big
			// jump in followers unlocks over several frames.
			if (Var.CountFollowers >= 3 * Var.WHEN_YOU_CAN_MAKE_CLIP[Var.CanHaveClips - 1])
			{
				Var.CanHaveClips++;
				//Tutorial
				if (Var.isTutorialGame == 11)
				{
					Var.isTutorialGame = 12;
					FindObjectOfType<TutorialGame>().Show();
				}
				else if (ClipInTrend == 0) //Если идет тренд - просто так не показываем - увидим сообщение когда закончится. Можно было бы и через монитор привязаться, но пусть будет так. 
				{
					FindObjectOfType<Message>().ShowMessage(Localizator.GetTextValue("when_new_clip"));
				}
			}
		}
		else
		{
			// Past the table, the last threshold repeats times the number of extra slots. For
			// example, with a table of 5, a last entry of 100, and 7 slots, the target is 3 * 100
			// * 3 = 900.
			if (Var.CountFollowers >= 3 * Var.WHEN_YOU_CAN_MAKE_CLIP[Var.WHEN_YOU_CAN_MAKE_CLIP.Length-1] * (Var.CanHaveClips - Var.WHEN_YOU_CAN_MAKE_CLIP.Length +1))
			{
				Var.CanHaveClips++;
				if (ClipInTrend == 0) //Если идет тренд - просто так не показываем - увидим сообщение когда закончится. Можно было бы и через монитор привязаться, но пусть будет так. 
				{
					FindObjectOfType<Message>().ShowMessage(Localizator.GetTextValue("when_new_clip"));
				}
			}
		}


		//GP intent bar

		float Progress= Var.CountFollowers / GoogleGoal();

		if (Progress >= 1)
		{
			Progress = 1;
		}

		ProgressFollowers.transform.localScale = new Vector3(Progress, 1, 1);
	}

	void CheckAchGoogle()
	{
		// At most one level per frame, so big jumps show their messages over several frames.
		if (Var.Ach_Button_Google_Level < Var.GOOGLE_INTENT.Length && Var.CountFollowers >= Var.GOOGLE_INTENT[Var.Ach_Button_Google_Level])
		{
			//event
			AnalHelper.SendProgressEvent("btnGOOGLE_ACHIVEMENT", Var.Ach_Button_Google_Level);

			Var.Ach_Button_Google[Var.Ach_Button_Google_Level] = 1;
			GameObject messageAchGP = Instantiate(MessageAchGP, GameObject.Find("UI").transform);
			// The first value in the int array tells the achievement groups apart: 0 Google, 1
			// views, 2 followers, 3 clips.
			messageAchGP.GetComponent<MessageAch>().ShowMessage(Localizator.GetTextValue("ach_google"), string.Empty, new int[] { 0, Var.Ach_Button_Google_Level });
			Var.Ach_Button_Google_Level++;

			TextIntentFollovers.text = GoogleGoal().ToString();
		}
	}

	/// <summary>
	/// Followers of the Google goal being worked towards; once every goal is reached, the last one.
	/// </summary>
	int GoogleGoal()
	{
		return Var.GOOGLE_INTENT[System.Math.Min(Var.Ach_Button_Google_Level, Var.GOOGLE_INTENT.Length - 1)];
	}

	void CheckAchFollow()
	{
		//Если достигли любого - добавляем анимацию
		if (Var.Ach_Follow_Level < Var.FOLLOW_INTENT.Length && Var.CountFollowers >= Var.FOLLOW_INTENT[Var.Ach_Follow_Level])
		{
			//event
			AnalHelper.SendProgressEvent("FOLLOWER_ACHIVEMENT", Var.Ach_Follow_Level);

			Var.Ach_Follow[Var.Ach_Follow_Level] = 1;
			GameObject messageAch = Instantiate(MessageAch, GameObject.Find("UI").transform);
			messageAch.GetComponent<MessageAch>().ShowMessage(Localizator.GetTextValue("ach_follow"), Var.FOLLOW_INTENT[Var.Ach_Follow_Level].ToString(), new int[] { 2, Var.Ach_Follow_Level });
			Var.Ach_Follow_Level++;
		}
	}

	void CheckAchView()
	{
		if (Var.Ach_Views_Level < Var.VIEWS_INTENT.Length && Var.CountViews >= Var.VIEWS_INTENT[Var.Ach_Views_Level])
		{
			//event
			AnalHelper.SendProgressEvent("WATCHING_ACHIVEMENT", Var.Ach_Views_Level);

			Var.Ach_Views[Var.Ach_Views_Level] = 1;
			GameObject messageAch = Instantiate(MessageAch, GameObject.Find("UI").transform);
			messageAch.GetComponent<MessageAch>().ShowMessage(Localizator.GetTextValue("ach_view"), Var.VIEWS_INTENT[Var.Ach_Views_Level].ToString(), new int[] { 1, Var.Ach_Views_Level });
			Var.Ach_Views_Level++;
		}
	}

	void CheckAchClip()
	{
		if (Var.Ach_Clip_Level < Var.CLIP_INTENT.Length && Var.CountClips >= Var.CLIP_INTENT[Var.Ach_Clip_Level])
		{
			//event
			AnalHelper.SendProgressEvent("CLIP_ACHIVEMENT", Var.Ach_Clip_Level);

			Var.Ach_Clip[Var.Ach_Clip_Level] = 1;
			GameObject messageAch = Instantiate(MessageAch, GameObject.Find("UI").transform);
			messageAch.GetComponent<MessageAch>().ShowMessage(Localizator.GetTextValue("ach_clip"), Var.CLIP_INTENT[Var.Ach_Clip_Level].ToString(), new int[] { 3, Var.Ach_Clip_Level });
			Var.Ach_Clip_Level++;
		}
	}

	void UpdateInf()
	{
		TextViews.text = Var.formatPointFloat(Var.CountViews);
		TextClips.text = Var.CountClips + "/" + Var.CanHaveClips;
		TextFollowers.text = Var.formatPointFloat(Var.CountFollowers);
	}

	//Функции информации почему это важно
	public void InfoNameUser()
	{
		Info.transform.position = new Vector3(0.5f, 4, 0);
		ShowInfo(Localizator.GetTextValue("info_name_user"));
	}

	public void InfoNameChanel()
	{
		Info.transform.position = new Vector3(1f, 4.3f, 0);
		ShowInfo(Localizator.GetTextValue("info_name_chanel"));
	}

	public void InfoViews()
	{
		Info.transform.position = new Vector3(0.5f, 2.8f, 0);
		ShowInfo(Localizator.GetTextValue("info_view"));
	}

	public void InfoFollower()
	{
		Info.transform.position = new Vector3(0.5f, 3.4f, 0);
		ShowInfo(Localizator.GetTextValue("info_follow"));
	}

	public void InfoAvatar()
	{
		Info.transform.position = new Vector3(-0.5f, 3, 0);
		ShowInfo(Localizator.GetTextValue("info_ava"));
	}

	public void InfoIntent()
	{
		Info.transform.position = new Vector3(2f, 2f, 0);
		ShowInfo(Localizator.GetTextValue("info_intent"));
	}

	public void InfoProgress()
	{
		Info.transform.position = new Vector3(1f, 2, 0);
		ShowInfo(Localizator.GetTextValue("info_progress"));
	}

	public void InfoClip()
	{
		Info.transform.position = new Vector3(1f, 1, 0);
		ShowInfo(Localizator.GetTextValue("info_clip"));
	}

	void SaveGameData()
	{
		//Сохраняем последнее подключение сити
		PlayerPrefs.SetString("currentTime", System.DateTime.Now.ToString());

		PlayerPrefs.SetInt("closeBonusV", Var.closeBonusV);
		PlayerPrefs.SetInt("closeBonusF", Var.closeBonusF);
	}

	/// <summary>
	/// Saving on both destroy and pause keeps bonus locks when the scene changes or the app is sent
	/// to the background.
	/// </summary>
	void OnDestroy()
	{
		SaveGameData();
	}
	void OnApplicationPause(bool pause)
	{
		SaveGameData();
	}

}
