/*
 * Runs the main menu. Start caps the frame rate at 60, sets the time scale back to 1 in case
 * gameplay left it frozen, and shows the coin total. The buttons load build index 1, quit, or open
 * store and social pages in the browser, with the rating page built from game_identifier.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	
	#region Public Variables
	
	
	
	[Header("UI Panels")]
	public string game_identifier;
	
	#endregion
	
	void Start()
	{ 
		Application.targetFrameRate = 60;
		
		Time.timeScale = 1;
		
		GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text =Preferences.Instance.coinsFunc.ToString();
		
	}

	void Update()
	{}


	public void PlayBtn()
	{
		Application.LoadLevel(1);
	}
	
	
	public void Exit()
	{
		Application.Quit();
		
	}
	

	public void MoreFunBtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void RateUsBtn()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id="+game_identifier);
	}
	
	public void FacebookBtn()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
		
	}
	
	public void TwitterBtn()
	{
		Application.OpenURL("https://twitter.com/example_studio");
	}
	
	public void gmailBtn()
	{
		Application.OpenURL("https://plus.google.com/u/0/000000000000000000000");
	}
	
	
	
	
}
