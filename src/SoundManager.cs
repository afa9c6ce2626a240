/*
 * Owns the game's audio sources as a static singleton: s1 holds sound effects and m1 holds music.
 * Each group is muted or unmuted as a whole from the sound and music keys in PlayerPrefs. Start
 * applies the stored settings, and the ON and OFF handlers store a new value and then apply it
 * again. The one-shot methods play fixed indexes of s1 for other scripts.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    /////AUDIO
    private static SoundManager instance;

    public static SoundManager Instance
    {
        get { return instance; }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    public AudioSource[] s1, m1;
    public AudioClip[] c1;

    public GameObject musciOffButton, soundOffButton;

    public GameObject musciOnButton, soundOnButton;
    
    public int musicState=1, soundState=1;

    void Start()
    {
        SoundOnOff();
       
        MusicOnOff();

        Invoke("RAdioINgame", 2);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SoundON()
    {
        Debug.Log("IN soundclick button");
        PlayerPrefs.SetInt("sound", 1);
        soundOffButton.SetActive(true);
        soundOnButton.SetActive(false);
        SoundOnOff();
    }

    public void SoundOFF()
    {
        PlayerPrefs.SetInt("sound", 0);
        soundOffButton.SetActive(false);
        soundOnButton.SetActive(true);
        SoundOnOff();
    }

    /// <summary>
    /// A missing key counts as on. Only the off branch touches the buttons; SoundON sets them
    /// itself before calling here.
    /// </summary>
    public void SoundOnOff()
    {
        soundState = PlayerPrefs.GetInt("sound", 1);
        if (soundState == 1)
        {

            for (int j = 0; j < s1.Length; j++)
            {
                s1[j].mute = false;
            }

        }
        else
        {
            for (int j = 0; j < s1.Length; j++)
            {
                Instance.s1[j].mute = true;
            }
            soundOffButton.SetActive(false);
            soundOnButton.SetActive(true);
        }
    }

    public void MusicON()
    {
        PlayerPrefs.SetInt("music", 1);
        musciOffButton.SetActive(true);
        musciOnButton.SetActive(false);
        MusicOnOff();
    }

    public void MusicOFF()
    {
        PlayerPrefs.SetInt("music", 0);
        musciOffButton.SetActive(false);
        musciOnButton.SetActive(true);
        MusicOnOff();
    }

    /// <summary>
    /// Works like SoundOnOff, but with the music key and the m1 sources.
    /// </summary>
    public void MusicOnOff()
    {
        musicState = PlayerPrefs.GetInt("music", 1);

        if (musicState == 1)
        {
            for (int i = 0; i < m1.Length; i++)
            {
                Instance.m1[i].mute = false;
            }
        }
        else
        {
            for (int j = 0; j < m1.Length; j++)
            {
                Instance.m1[j].mute = true;
            }
            musciOffButton.SetActive(false);
            musciOnButton.SetActive(true);
        }
    }
	
	public void RAdioINgame()
	{
	}
	
	public void BodyHit()
    {
        
       // Random.Range with ints excludes the upper bound, so index is always 5.
       int index= Random.Range(5,6);
        s1[index].Play();

    }

    /// <summary>
    /// Fixed indexes: 1 plays death, 6 explosions and 7 enemy fire, which EnemyFiringStop stops.
    /// </summary>
    public void Death() {
        s1[1].Play();

    }

    public void EnemyFiringStart() {
        s1[7].Play();
    }
    public void EnemyFiringStop() {
        s1[7].Stop();
    }

    public void Explosions() {
        s1[6].Play();
    }

    public void onButtonClick() {
        Debug.Log("INBUTTONCLICK");
        // Unity's object truth test skips the click when s1[0] is missing or destroyed.
        if (s1[0])
            s1[0].Play();
    }

    /// <summary>
    /// Starts menu music only when it is not already playing, so repeated calls do not restart it
    /// from the beginning.
    /// </summary>
    public void PlayMenu() {
        if (m1[0].isPlaying)
        {

        }
        else {
            m1[0].Play();
        }
        
        
    }
}
