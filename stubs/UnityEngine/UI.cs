// Stand-in for Unity's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Drops what is not kept, builds the scene with its registered builder, then starts it.</summary>
		public static void LoadScene (string sceneName)
		{
			Engine.Load (sceneName);
		}
	}
}
