/*
 * Plays the game's sound effects through one AudioSource on the same object, which
 * RequireComponent makes sure exists. Each play method puts a clip on that source, sets full
 * volume and a loop flag, then plays it, so a new clip cuts off whatever was sounding. Most of
 * them play only when the "IsSound" preference reads 0, which is also what PlayerPrefs returns
 * when the key was never saved. Start plays the opening clip once the object is live.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class SoundEffect : MonoBehaviour {
    public AudioClip audio_start;
    public AudioClip audio_Finish;
    public AudioClip audio_xanuoc;
    public AudioClip audio_Cap;
    public AudioClip audio_star1;
    public AudioClip audio_star2;
    public AudioClip audio_tiem;
    public AudioClip audio_CapSucess;
    /// <summary>
    /// Candidate clips for PlayAudioFinishAction, which picks one of them at random each call.
    /// </summary>
    public AudioClip[] audio_DoneAction;
    public bool ShowBanner;
    void Awake()
    {

    }

   
    /// <summary>
    /// Plays any clip the caller passes, with the caller's loop choice, and does not check the
    /// "IsSound" preference.
    /// </summary>
    public void PlayAudioStep(AudioClip a, bool loop) {
        audio.clip = a;
        audio.volume = 1;
        audio.loop = loop;
        audio.Play();

    }
    void Start()
    {
        PlayAudioStart();
        
    }
    void Update()
    {
    }
    public void PlayAudioStart()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_start != null)
        {
            audio.clip = audio_start;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioStar1()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_star1 != null)
        {
            audio.clip = audio_star1;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioStar2()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_star2 != null)
        {
            audio.clip = audio_star2;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioCap()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_Cap != null)
        {
            audio.clip = audio_Cap;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioTiem() {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_tiem != null)
        {
            audio.clip = audio_tiem;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    
    }
    public void PlayAudioXanuoc()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_xanuoc != null)
        {
            audio.clip = audio_xanuoc;
            audio.volume = 1;
            // This is the one preset clip set to loop, so it keeps sounding until another clip
            // replaces it or StopAudioEffect is called.
            audio.loop = true;
            audio.Play();
        }
    }
    public void PlayAudioCapSucess()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_CapSucess != null)
        {
            audio.clip = audio_CapSucess;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioFinishScreen() {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_Finish != null)
        {
            audio.clip = audio_Finish;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }
    public void PlayAudioFinishAction(){
        audio.Stop();
        // With int arguments Random.Range leaves out the upper bound, so for an array of 3 clips i
        // is 0, 1 or 2.
        int i = Random.Range(0, audio_DoneAction.Length);
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_DoneAction[i] != null)
        {
            // Stop ran just above, so the source is idle here and the chosen clip plays.
            if (!audio.isPlaying)
            {
                audio.clip = audio_DoneAction[i];
                audio.volume = 1;
                audio.loop = false;
                audio.Play();                
            }
        }
    }
    /// <summary>
    /// Halts whatever clip the shared source holds, a looping one included.
    /// </summary>
    public void StopAudioEffect() {
            audio.Stop();
    }
}
