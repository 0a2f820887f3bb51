/*
 * Plays background music and one-shot effect clips through the AudioSource on the same GameObject,
 * gated by the PlayerPrefs keys Music and Sound, which count as on when unset.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip fail;
    public AudioClip success;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.GetString("Music", "On").Equals("On"))
        {
            PlayBGMusic();
        }
    }

    public void PlayBGMusic()
    {
        audioSource.Play();
    }

    public void StopBGMusic()
    {
        audioSource.Stop();
    }

    public void ButtonClick(AudioClip _audioClip)
    {
        // Any stored value other than On mutes effects; PlayOneShot layers the clip over the music
        // without stopping it.
        if (PlayerPrefs.GetString("Sound", "On").Equals("On"))
        {
            audioSource.PlayOneShot(_audioClip);
        }
    }

    public void FailSound()
    {
        if (PlayerPrefs.GetString("Sound", "On").Equals("On"))
        {
            audioSource.PlayOneShot(fail);
        }
    }

    public void SuccessSound()
    {
        if (PlayerPrefs.GetString("Sound", "On").Equals("On"))
        {
            audioSource.PlayOneShot(success);
        }
    }
}
