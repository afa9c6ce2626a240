using UnityEngine;

/// <summary>
/// Holds the player's energy and health kits. Energy starts full; the kits come from "Kits", which
/// a new game and a completed mission save, with 2 as a new game gives when nothing is stored.
/// </summary>
public class energymenager : MonoBehaviour {
	private static energymenager instance;

	public static energymenager Instance	{get{return instance;	}	}

	public int playerenergy = 100;
	public int HealthKits;

	void Awake () {
		instance = this;
		HealthKits = PlayerPrefs.GetInt("Kits", 2);
	}
}
