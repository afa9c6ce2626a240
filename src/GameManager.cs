/*
 * Holds the shared screen state as a static singleton: mainstate starts as START and switches to
 * MENU four seconds later, and GUIManager reads and writes it to choose panels.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static GameManager instance;

	public static GameManager Instance	{get{return instance;	}	}

	public enum MainStates
	{
		START=0,
		MENU=1,
		GAME=2,
		GAMEOVER=3,
		PAUSE=4,
		MISSIONCOMPLETE=5,
		OPTIONS=6,
        LOAD=7,
        QUIT =8
	}
	
	public MainStates mainstate;
	

	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		mainstate = MainStates.START;
		Invoke("ShowMenu",4f);
	}

	void ShowMenu()
	{
		mainstate = MainStates.MENU;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
