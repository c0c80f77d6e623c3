/*
 * Static lookup of UI strings and sprites: activeLanguage picks the language table and a string
 * key picks the entry. There are two tables, for Russian and English, and each must hold the same
 * keys, because a key missing from one language returns an empty string only in that language.
 * Both tables are built by static field initializers the first time the class is used. A duplicate
 * key in any initializer would therefore throw at that first use and make the whole class
 * unusable. Sprites for both languages are loaded through Resources.Load at that same moment.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Not a MonoBehaviour; every member is static and shared by all callers.
/// </summary>
public class Localizator
{
    /// <summary>
    /// Defaults to the enum's zero value until it is set. Changing it only affects later lookups;
    /// texts already assigned (for example by LocalizedText.Start) keep the old language.
    /// </summary>
    public static Language activeLanguage;

    //                            lang   key    value
    private static Dictionary<Language, Dictionary<string, string>> _localizedTexts = new Dictionary<Language, Dictionary<string, string>>()
    {
        { Language.RUSSIAN, new Dictionary<string, string>
            {
                {"start", "СТАРТ"},
                {"more", "БОЛЬШЕ ИГР"},
                {"group", "ГРУППА"},
                {"yes", "ДА"},
                {"no", "НЕТ"},
                {"save", "СОХРАНИТЬ"},
                {"text_rating", "Ты классный блогер, а как ты оценишь игру?"},
                {"cancel", "ОТМЕНА"},
                {"send", "ОТПРАВИТЬ"},
                {"ask_comment", "Будем рады получить ваш комментарий:"},
                {"rating", "ОЦЕНИТЬ"},
                {"user_name", "Твое Имя"},
                {"chanel_name", "Название Канала"},
                {"ads_open_edit", "Посмотреть рекламу, чтобы открыть возможность редактирования?"},
                {"ads_open", "Посмотреть рекламу, чтобы открыть?"},
                {"ads_open1", "Чтобы открыть бонус посмотри рекламу: (осталось {0})"},
                {"ads_speed_open", "Посмотреть рекламу, чтобы ускорить восстановление на 5 минут?"},
                {"dial_your_name", "Твое имя:"},
                {"dial_chanel_name", "Название канала:"},
                { "video_name", "НАЗВАНИЕ" },
                { "in_trend", "В ТРЕНДЕ X2!" },
                { "when_come_back", "Твои подписчики добавили тебе просмотры:\n" },
                { "when_new_clip", "Ты можешь записать новый клип!" },
                { "message_gift", "Ежедневный подарок:" },
                { "gift0", " просмотров"},
                { "gift1", " подписчиков" },
                { "lock_new_clip", "Чтобы записать клип, тебе необходимо еще подписчиков:\n"},
                { "ads_new_clip1", "Хочешь посмотреть и добавить короткое видео в свой новый ролик? Это добавит "},
                { "ads_new_clip2", " просмотров к ролику уже на старте!"},
                { "ach_google", "Ты получил кнопку! Наши поздравления, счастливчик!" },
                { "ach_view", "Ты сделал это! Ты стал ещё круче!"},
                { "ach_follow", "Теперь у тебя еще больше подписчиков! Ты реально крут!"},
                { "ach_clip", "Новое достижение! У тебя хорошо получается снимать ролики!"},
                { "rule2_0", "Напиши своё имя и название канала"},
                { "rule2_1", "Сделай своё фото! Хорошее фото - лицо канала!"},
                { "rule3_0", "Добро пожаловать на твой канал! Я расскажу тебе как тут все работает!"},
                { "rule3_1", "Здесь ты можешь посмотреть рейтинг всех блогеров"},
                { "rule3_2", "Получай новые достижения! Здесь ты можешь посмотреть их все"},
                { "rule3_3", "Твоя основная цель - получить награды Tube. Эта полоса прогресса покажет насколько ты близок к цели!"},
                { "rule3_4", "Здесь отображаются твои подписчики и их просмотры!"},
                { "rule3_5", "Эти бонусы помогут тебе быстрее добиться своей цели!"},
                { "rule3_6", "Давай начнем! Нажми эту кнопку, чтобы записать свой первый ролик"},
                { "rule3_7", "Кликая по ролику, ты получаешь просмотры, которые добавляют подписчиков на твой канал! Кликни по ролику 100 раз!"},
                { "rule3_8", "Смотри! У тебя появился первый подписчик! Позравляем!"},
                { "rule3_9", "Теперь ты можешь записать еще один ролик! Новые ролики увеличивают просмотры за один клик!"},
                { "rule3_10", "Теперь ты можешь кликать по двум роликам сразу!"},
                { "rule3_11", "Смотри! Один из роликов - В ТРЕНДЕ! Он принесет в два раза больше просмотров, если по нему кликать!"},
                { "rule3_12", "Кстати, если зажать ролик, то появится меню редактирования, удаления и просмотра ролика. Попробуй!"},
                { "rule3_13", "Следи за прогрессом! Не отступай от своей цели и ты станешь популярнейшим блогером!"},
                { "rule3_14", "Напоследок - у нас для тебя подарок! Приходи завтра, у нас есть ещё подарки для тебя! Удачи!"},
				{ "rule4_0", "Зажми кнопку, чтобы начать снимать видео"},
                { "rule4_1", "Отпусти кнопку, чтобы завершить съемку видео"},
                { "rule4_2", "Придумай название ролику!"},
                { "day1", "1 день"},
                { "day2", "2 день"},
                { "day3", "3 день"},
                { "day4", "4 день"},
                { "day5", "5 день"},
                { "day6", "6 день"},
                { "day7", "7 день"},
                { "info_name_user", "Твое имя"},
                { "info_name_chanel", "Имя канала"},
                { "info_ava", "Отлично выглядишь!"},
                { "info_view", "Просмотры канала"},
                { "info_follow", "Твои верные подписчики"},
                { "info_clip", "Больше клипов - больше просмотров"},
                { "info_progress", "Не сдавайся!"},
                { "info_intent", "Твоя цель!"},
                { "filters", "ФИЛЬТРЫ"},
                { "frames", "РАМКИ"},
                { "open_filter", "Чтобы открыть фильтр, тебе нужно еще " },
                { "open_frame", "Чтобы открыть рамку, тебе нужно еще " },
                { "message_bonus_v", "Сейчас работает бонус, удваивающий твои клики!" },
                { "message_bonus_f", "Сейчас работает бонус, привлекающий больше подписчиков на канал!"},
                { "connecting_no_load", "Короткое видео загружается, попробуйте позже"},
                { "connecting_error", "Ошибка соединения, попробуйте позже"},
                {"option", "НАСТРОЙКИ"},
                {"sound", "ЗВУК"}
             }
        },

        { Language.ENGLISH, new Dictionary<string, string>
            {
                {"start", "START"},
                {"more", "MORE GAMES"},
                {"group", "GROUP"},
                {"yes", "YES"},
                {"no", "NO"},
                {"save", "SAVE"},
                {"text_rating", "You are cool blogger, and how will you rate the game?"},
                {"cancel", "CANCEL"},
                {"send", "SEND"},
                {"ask_comment", "We will be glad to receive your comment:"},
                {"rating", "RATING"},
                {"user_name", "User Name"},
                {"chanel_name", "Channel Name"},
                {"ads_open_edit","Watch an ad to unlock editing?"},
                {"ads_open","Watch an ad to unlock?"},
                {"ads_open1", "To open the bonus, watch an ad: ({0} left)"},
                {"ads_speed_open", "Watch an ad to speed recovery for 5 minutes?"},
                {"dial_your_name", "Your name:"},
                {"dial_chanel_name", "Name of channel:"},
                { "video_name", "NAMEofVIDEO" },
                { "in_trend", "IN TREND X2!" },
                { "message_gift", "Daily gift:" },
                { "gift0", " views"},
                { "gift1", " followers" },
                { "when_come_back", "Your followers have added views to you:\n" },
                { "when_new_clip", "You can record a new clip!" },
                { "lock_new_clip", "To record a video, you need more followers:\n"},
                { "ads_new_clip1", "Do you want to watch a short video and add it to your new video? This will add "},
                { "ads_new_clip2", " views to the video at the beginning!"},
                { "ach_google", "You got a button! Congratulations, lucky!" },
                { "ach_view", "Great job! You became even cooler!"},
                { "ach_follow", "Now you have even more followers! Not bad!"},
                { "ach_clip", "A new achievement! You're good at making videos!"},
                { "rule2_0", "Write your name and your channel name"},
                { "rule2_1", "Take your photo! A good photo is the face of the channel!"},
                { "rule3_0", "Welcome to your channel! I'll tell you how it works!"},
                { "rule3_1", "Here you can see the rating of all bloggers"},
                { "rule3_2", "Get new achievements! Here you can see them all"},
                { "rule3_3", "Your main goal is to get Tube awards. This progress bar will show how close you are to the goal!"},
                { "rule3_4", "Here are your subscribers and their views!"},
                { "rule3_5", "These bonuses will help you to achieve your goal faster!"},
                { "rule3_6", "Let's start! Tap this button to record your first video"},
                { "rule3_7", "Clicking on the video will give you an idea that will add more followers to your channel! Click on the video 100 times!"},
                { "rule3_8", "Look! You have the first follower! Congratulations!"},
                { "rule3_9", "Now you can record another video! New videos increase views in one click!"},
                { "rule3_10", "Now you can click on two clips at once!"},
                { "rule3_11", "Look! One of the videos is IN THE TREND! It will bring twice as many views, if you click on it!"},
                { "rule3_12", "By the way, if you hold the movie as a button, the menu for editing, deleting and viewing the movie will appear. Try it!"},
                { "rule3_13", "Follow the progress! Do not give up on your goal and you will become a popular blogger!"},
                { "rule3_14", "We have a gift for you for last! Come back tomorrow, we have more gifts for you! Good luck!"},
                { "rule4_0", "Tap and hold the button to record a video"},
                { "rule4_1", "Release the button to finish shooting"},
                { "rule4_2", "Think of the name of the video!"},
                { "day1", "1 day"},
                { "day2", "2 day"},
                { "day3", "3 day"},
                { "day4", "4 day"},
                { "day5", "5 day"},
                { "day6", "6 day"},
                { "day7", "7 day"},
                { "info_name_user", "Your name" },
                { "info_name_chanel", "Name of channel" },
                { "info_ava", "You look great!" },
                { "info_view", "Channel Views" },
                { "info_follow", "Your loyal followers" },
                { "info_clip", "More clips - more views" },
                { "info_progress", "Do not give up!" },
                { "info_intent", "Your goal!" },
                { "filters", "FILTERS" },
                { "frames", "FRAMES" },
                { "open_filter", "To unlock the filter, you need more " },
                { "open_frame", "To unlock the frame, you need more " },
                { "message_bonus_v", "Now there is a bonus that doubles your clicks!" },
                { "message_bonus_f", "Now there is a bonus, attracting more followers to the channel!"},
                { "connecting_no_load", "Short video is loading, please try again later"},
                { "connecting_error", "Connection error, please try again later"},
                {"option", "OPTIONS"},
                {"sound", "SOUND"}
            }
        }
    };
    
    //                                    lang   key    sprite
    private static Dictionary<Language, Dictionary<string, Sprite>> _localizedSprites = new Dictionary<Language, Dictionary<string, Sprite>>()
    {
        {Language.RUSSIAN, new Dictionary<string, Sprite>
                {
                    {"button_start", Resources.Load<Sprite>("Sprites/button_start_ru")},
                    {"more_games_btn", Resources.Load<Sprite>("Image/btn_more_games_ru")}
                }
        },

        {Language.ENGLISH, new Dictionary<string, Sprite>
                {
                    {"button_start", Resources.Load<Sprite>("Sprites/button_start_en")},
                    {"more_games_btn", Resources.Load<Sprite>("Image/btn_more_games")}
                }
        }
    };

    /// <summary>
    /// Returns an empty string when the language or the key is missing, so a typo shows a blank
    /// label instead of an error. Every key must stand in each language's table.
    /// </summary>
    public static string GetTextValue(string key)
    {
        // Starting empty is what makes a failed lookup return an empty string.
        string value = string.Empty;
        try
        {
            // The two-level indexer throws KeyNotFoundException for a missing language or key, and
            // ArgumentNullException for a null key; both are caught below. Some values are
            // fragments the caller must complete. "ads_open1" holds a {0} for string.Format.
            // "gift1" is a suffix with a leading space, so MessageAch builds "+ 12 followers".
            // "when_come_back" ends in a newline before an appended number.
            value = _localizedTexts[activeLanguage][key];
        }
        catch (Exception e)
        {
            // Only the stack trace is logged, so the log does not name the missing key.
            Debug.Log(e.StackTrace);
        }
        return value;
    }

    /// <summary>
    /// Returns null on a missing language or key.
    /// </summary>
    public static Sprite GetSpriteValue(string key)
    {
        try
        {
            // A path that Resources.Load could not find was stored as null, so this returns null
            // with nothing logged.
            return _localizedSprites[activeLanguage][key];
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            return null;
        }
    }
}
