/*
 * Owns the background and button audio sources and the global mute. Start gives SoundStatus a
 * default of 1 when it is absent, applies it, and plays BGClip at half volume. The level-complete
 * sound replaces the background clip on the same source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    #region Singleton
    private static SoundController _instance;
    public static SoundController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundController>();
            }
            return _instance;
        }
    }
    #endregion
    public AudioClip BGClip;
    public AudioClip[] LevelCompleteClips;
    public AudioSource BGSource;
    public AudioSource ButtonSource;
    public AudioSource LevelCompleteSource;
    private int[] levelCompleteClipIndices = new int[] { 0, 1, 0, 1, 0, 1, 0, 1, 0 , 1};
    void Start()
    {
        if (!PlayerPrefs.HasKey(StaticVariables.SoundStatus))
        {
            PlayerPrefs.SetInt(StaticVariables.SoundStatus, 1);
        }
        CheckForMute();
        BGSource.clip = BGClip;
        BGSource.volume = 0.5f;
        BGSource.Play();
    }
    public void CheckForMute()
    {
        // Sound off pauses the AudioListener, which silences every source in the game, not just
        // these.
        if (PlayerPrefs.GetInt(StaticVariables.SoundStatus) == 1)
            AudioListener.pause = false;
        else
            AudioListener.pause = true;
    }
    public void PlayButtonSound()
    {
        ButtonSource.Play();
    }
    public void PlayLevelCompleteSound()
    {
        BGSource.Stop();
        // Random.Range with ints excludes the upper bound, so it picks one of the ten table
        // entries. The table alternates 0 and 1, so each of the first two clips is chosen half the
        // time.
        BGSource.clip = LevelCompleteClips[levelCompleteClipIndices[Random.Range(0, levelCompleteClipIndices.Length)]];
        // Looping is turned off so the level-complete clip plays once.
        BGSource.loop = false;
        BGSource.Play();
    }
   
}
