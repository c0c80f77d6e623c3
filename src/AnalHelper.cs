using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends one analytics event a call, named by its kind, with the values it was given.
/// </summary>
public static class AnalHelper
{
	public enum AdsType { REWARDED_UNITY }
	public enum StandartButton { TOP }

	public static void SendButtonEvent(string _screen, string _button)
	{
		Analytics.CustomEvent("button", new Dictionary<string, object> { { "screen", _screen }, { "button", _button } });
	}

	public static void SendButtonEvent(string _screen, StandartButton _button)
	{
		SendButtonEvent(_screen, _button.ToString());
	}

	public static void SendContentEvent(string _type, int _id)
	{
		Analytics.CustomEvent("content", new Dictionary<string, object> { { "type", _type }, { "id", _id } });
	}

	public static void SendContentEvent(string _type, string _name)
	{
		Analytics.CustomEvent("content", new Dictionary<string, object> { { "type", _type }, { "name", _name } });
	}

	//_start - реклама запущена, иначе - закончена
	public static void SendAdsEvent(AdsType _type, string _place, bool _start)
	{
		Analytics.CustomEvent("ads", new Dictionary<string, object> { { "type", _type.ToString() }, { "place", _place }, { "start", _start } });
	}

	public static void SendProgressEvent(string _name, int _level)
	{
		Analytics.CustomEvent("progress", new Dictionary<string, object> { { "name", _name }, { "level", _level } });
	}
}
