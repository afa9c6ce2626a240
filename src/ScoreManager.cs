/*
 * Static singleton that keeps an integer score, saves it under the coins key and formats second
 * counts as minutes and seconds text.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	
	private static ScoreManager instance;
	
	public static ScoreManager Instance
	{
		get{ return instance; }
	}
	
	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
	
	}
	
	public int score;
	
	private string timeString;
	
	/// <summary>
	/// Pads each part below 10 with a zero: 125 gives 02:05 and 6000 gives 100:00. The result is
	/// also cached in timeString.
	/// </summary>
	public string GetTimeString (int timeTkn)
	{
		int minutes = timeTkn / 60;
		int seconds = timeTkn % 60;
		if (seconds < 10 && minutes < 10) {
			timeString = "0" + minutes.ToString () + ":0" + seconds.ToString ();
		} else if (seconds > 9 && minutes < 10) {
			timeString = "0" + minutes.ToString () + ":" + seconds.ToString ();
		} else if (seconds < 10 && minutes > 9) {
			timeString = minutes.ToString () + ":0" + seconds.ToString ();
		} else {
			timeString = minutes.ToString () + ":" + seconds.ToString ();
		}  
		return timeString;
	}

	public void UpdateScore()
	{

	}	
	
	public void SaveScore ()
	{
		PlayerPrefs.SetInt ("coins", score);
	}

	
	void Update ()
	{

	}
}
