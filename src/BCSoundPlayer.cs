/*
 * Plays the game's audio through three AudioSources, using clips indexed by MusicEnum values, and
 * follows the player's Music and Sound settings from DataPlayer. Start sets the static Instance,
 * reads the settings and starts the background track. The static helpers then act on that
 * instance.
 */
using UnityEngine;
public class BCSoundPlayer : MonoBehaviour {

    public AudioSource MainSoure;    //背景音乐
    public AudioSource BGMSoure;    //音效
    public AudioSource TurnSoure;   //转盘音乐

    /// <summary>
    /// Each clip is looked up by (int)MusicEnum, so the array order must match the enum.
    /// </summary>
    public AudioClip[] GameAudio;   //音乐器具，初始化时全部载入
	// Use this for initialization
    public static BCSoundPlayer Instance;
    DataPlayer _Data;
	void Start () 
	{
        Instance = this;
        MainSoure.GetComponent<AudioSource>().clip = GameAudio[(int)MusicEnum.Rainforest];
		_Data=BCGameWorld.Instance.GetDataPlayer;
        PlayMain();
	}

    /// <summary>
    /// Has no null check, so Start must have run first. The Sound flag controls one-shot effects,
    /// while Music controls the looping tracks.
    /// </summary>
    public static void Play(MusicEnum sound)
    {
        if (Instance._Data.Sound)
        {
            Instance.BGMSoure.PlayOneShot(Instance.GameAudio[(int)sound], Instance.BGMSoure.GetComponent<AudioSource>().volume);
        }
    }

    public static void PlayMain()
    {
        if (Instance == null||Instance._Data==null)
        {
            return;
        }
        // Also acts as the music toggle. With Music off it pauses rather than stops the track, so
        // switching Music back on resumes where it left off.
        if (Instance._Data.Music)
        {
            Instance.MainSoure.Play();
        }
        else
        {
            Instance.MainSoure.Pause();
        }
    }
    public static void PauseMain()
    {
        Instance.MainSoure.Pause();
    }
    public static void PlayTurn()
    {
        if (Instance == null || Instance._Data == null)
        {
            return;
        }
        if (Instance._Data.Music)
        {
            Instance.TurnSoure.Play();
        }
    }
    public static void StopTurn()
    {
        if (Instance == null || Instance._Data == null)
        {
            return;
        }
        if (Instance._Data.Music)
        {
            Instance.TurnSoure.Stop();
            // The stop effect plays only when Music is on, not under the Sound setting.
            BCSoundPlayer.Play(MusicEnum.Roulette_stop);
        }
    }
}
