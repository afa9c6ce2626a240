using UnityEngine;

/// <summary>
/// Handles the weapon buttons. Shares gun1, gun2 and gun3 with Guns, which leaves only gun2 active.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public static GunHanddle instance;

	public GameObject gun1, gun2, gun3;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Hides the active gun and shows the next one, wrapping round to gun1 after gun3.
	/// </summary>
	public void SwitchGun () {
		GameObject[] guns = { gun1, gun2, gun3 };
		for (int i = 0; i < guns.Length; i++) {
			if (guns[i].activeSelf) {
				guns[i].SetActive(false);
				guns[(i + 1) % guns.Length].SetActive(true);
				return;
			}
		}
	}

	/// <summary>
	/// Shows or hides the scope image.
	/// </summary>
	public void ZoomToggle () {
		GUIManager.Instance.Zoomimg.SetActive(!GUIManager.Instance.Zoomimg.activeSelf);
	}

	/// <summary>
	/// The gunshot is effect source 4.
	/// </summary>
	public void Shoot () {
		SoundManager.Instance.s1[4].Play();
	}
}
