using UnityEngine;

/// <summary>
/// Sits on GUIManager.zoomManager. Slider carries the zoom Scrollbar; GetPlayer finds the scene's
/// player object and keeps it.
/// </summary>
public class zoommanager : MonoBehaviour {
	private static zoommanager instance;

	public static zoommanager Instance	{get{return instance;	}	}

	public GameObject Slider;
	private GameObject player;

	void Awake () {
		instance = this;
	}

	public void GetPlayer () {
		player = GameObject.Find("Player");
		Debug.Log("zoom player: " + player);
	}
}
