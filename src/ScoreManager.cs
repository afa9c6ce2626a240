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
	/// Formats seconds as mm:ss with zero padding, e.g. 125 gives "02:05". Minutes are not capped,
	/// so 6000 gives "100:00".
	/// </summary>
	public string GetTimeString (int timeTkn)
	{
		int minTxt = timeTkn / 60;
		int secTxt = timeTkn % 60;
		if (secTxt < 10 && minTxt < 10) {
			timeString = "0" + minTxt.ToString () + ":0" + secTxt.ToString ();
		} else if (secTxt > 9 && minTxt < 10) {
			timeString = "0" + minTxt.ToString () + ":" + secTxt.ToString ();
		} else if (secTxt < 10 && minTxt > 9) {
			timeString = minTxt.ToString () + ":0" + secTxt.ToString ();
		} else {
			timeString = minTxt.ToString () + ":" + secTxt.ToString ();
		}  
		return timeString;
	}

	public void UpdateScore()
	{

	}	
	
	/// <summary>
	/// Saves score under "coins", replacing the earlier value rather than adding to it.
	/// </summary>
	public void SaveScore ()
	{
		PlayerPrefs.SetInt ("coins", score);
	}

	
	void Update ()
	{

	}
}
