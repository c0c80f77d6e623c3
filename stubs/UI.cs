// Stand-in for the Unity engine's UI, event and scene modules (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.SceneManagement): only the members that the game's scripts call.
using EngineHost;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The current scene's objects go at the end of the frame, and the host is told which scene was asked for.
		public static void LoadScene(string sceneName) => Engine.sceneAsked = sceneName;
	}
}
