/*
 * Holds one persistent set of audio sources and clips for menu music, match ambience and short
 * game effects. Start makes the first instance the shared one, kept across scene loads, and
 * destroys any later copy; the instance property returns it. Longer tracks play on their own
 * AudioSource fields, while short effects use PlayOneShot on this object's AudioSource. Every play
 * method first checks ControllerScript.isSoundOn.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
    public AudioSource menuSound;
    public AudioSource roundUpSound;
    public AudioSource matchBgSound;
    public AudioSource goalCelebrationSound;
    public AudioSource finalTimeSound;
    public AudioClip goodSave;
    public AudioClip whislteSound;
    public AudioClip passSound;
    public AudioClip typeWriterSound;
    public AudioClip kickSound;
    public AudioClip kick2;
    public AudioClip skitSound;
    public AudioClip metalSound;
    public AudioClip deathSound;
    public AudioClip eventSound;
    public AudioClip bellSoundClip;
    public AudioClip[] deathSoundClip;
    public AudioListener[] al;

    /// <summary>
    /// Null until the first Start runs, so callers before then receive null from instance.
    /// </summary>
    private static SoundEffectManager mInstance = null;

    public static SoundEffectManager instance
    {
        get
        {
            return mInstance;
        }
    }

    public void Start()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy takes effect after the current frame, so Starter below still runs for a
            // duplicate.
            Destroy(gameObject);
        }
        Starter();
    }

    void Starter()
    {
        GameConstants.loadAllPlayerGymValues();
    }

    public void playRoundUpSound()
    {
        // These music methods test menuSound rather than their own source, so the round-up, match,
        // goal and final-time sounds do not start while menu music is playing.
        if (ControllerScript.isSoundOn() && !menuSound.isPlaying)
        {
            roundUpSound.Play();
        }
    }

    public void playMenuBackgroundSound()
    {
        if (ControllerScript.isSoundOn() && !menuSound.isPlaying)
        {
            menuSound.Play();
        }
    }

    public void stopMenuBackgroundSound()
    {
        menuSound.Stop();
    }

    public void playMatchBackgroundSound()
    {
        if (ControllerScript.isSoundOn() && !menuSound.isPlaying)
        {
            matchBgSound.Play();
        }
    }

    public void stopMatchBackgroundSound()
    {
        matchBgSound.Stop();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void playWhislteSound()
    {
        if (ControllerScript.isSoundOn())
        {
            // No isPlaying check here, so the whistle can overlap another effect on the same
            // source.
            GetComponent<AudioSource>().PlayOneShot(whislteSound);
        }
    }

    public void playPassSound()          // Player passing
    {
        // The effect is dropped if the shared effect source is already playing anything.
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(passSound);
        }
    }

    public void playTypeWriterSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
        }
    }

    public void playKickSound()          // kick Ball
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(kickSound);
        }
    }

    public void playPowerKickSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(kick2);
        }
    }

    public void playDeathSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(deathSound);
        }
    }

    public void playEventSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(eventSound);
        }
    }

    public void playSkitSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(skitSound);
        }
    }

    public void playMetalSound()
    {
        if (ControllerScript.isSoundOn() && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(metalSound);
        }
    }

    public void goodSaveSound()
    {
        if (ControllerScript.isSoundOn())
        {
            // Like the whistle, a good save skips the busy check and can overlap other effects.
            GetComponent<AudioSource>().PlayOneShot(goodSave);
        }
    }

    public void playGoalSound()
    {
        if (ControllerScript.isSoundOn() && !menuSound.isPlaying)
        {
            goalCelebrationSound.Play();
        }
    }

    public void stopGoalSound()
    {
        goalCelebrationSound.Stop();
    }

    public void playFinalTimeSound()
    {
        if (ControllerScript.isSoundOn() && !menuSound.isPlaying)
        {
            finalTimeSound.Play();
        }
    }

    public void stopFinalTimeSound()
    {
        finalTimeSound.Stop();
    }
}
