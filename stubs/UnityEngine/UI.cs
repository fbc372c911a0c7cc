// Stand-in for UnityEngine.UI's Text and for UnityEngine.SceneManagement.
namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
