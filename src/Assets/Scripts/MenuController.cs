/*
 * Menu button handlers: open the stored account link in the browser, or load either of two game
 * scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {

	public static string AccountURI = "https://play.google.com/store/apps/developer?id=sample_studio";

	public void MoreGames()
	{
		Application.OpenURL(AccountURI);
	}

	public void Play1()
	{
		Application.LoadLevel("game1");
	}

	public void Play2()
	{
		Application.LoadLevel("game2");
	}
}
