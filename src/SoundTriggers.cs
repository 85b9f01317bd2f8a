using UnityEngine;
using System.Collections;

public class SoundTriggers : MonoBehaviour {
    float FADE_HOW_MANY_SECONDS = 0.3f;

    // Need to knoow what audio sources we are working with
    [SerializeField]
    AudioSource[] sources;

    [SerializeField]
    AudioClip[] clips;

    // What volume will we fade into?
    float[] maxVolume;

    // Keep track of the corutines we are working with
    IEnumerator[] currentCorutine;

    void Start()
    {
        // One slot per source, so exit can stop the matching fade-in.
        currentCorutine = new IEnumerator[sources.Length];
        maxVolume = new float[sources.Length];
        for (int i = 0; i < maxVolume.Length; i++)
        {
            // Full volume unless a clip needs less.
            maxVolume[i] = 1f;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        // Three sounds:
        // The lobby keyboard
        // The elevator
        // The hotel music

        if (other.tag == "Player")
        {
            for (int i = 0; i < sources.Length; i++)
            {
                // Stops a running fade-out, as leaving stops the fade-in.
                if (currentCorutine[i] != null)
                {
                    StopCoroutine(currentCorutine[i]);
                }

                // Start all sounds at volume zero first
                sources[i].volume = 0;

                // The lobby has a strange volume situation
                if (sources[i].clip.name == "office_keyboard_loop_02")
                {
                    // Raised in steps of 0.05 from zero, this takes about 8 steps.
                    maxVolume[i] = 0.4f;
                }

                currentCorutine[i] = FadeIn(i);
                StartCoroutine(currentCorutine[i]);
            }
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            for (int i = 0; i < sources.Length; i++)
            {
                // Stops the fade-in first, otherwise both loops would keep changing the same
                // volume.
                StopCoroutine(currentCorutine[i]);
                currentCorutine[i] = FadeOut(i);
                StartCoroutine(currentCorutine[i]);
            }
        }
    }

    IEnumerator FadeOut(int index)
    {
        float currentVolume = sources[index].volume;
        float fadeSeconds = FADE_HOW_MANY_SECONDS;

        // The elevator sound is too long to match up with the travel myself
        if (sources[index].clip.name == "elevator music_combined_02")
        {
            fadeSeconds = 0.1f;
        }

        // Falls by 0.1 per step; from 1 that is 10 steps, about 3 s at 0.3 s.
        while (currentVolume > 0)
        {
            currentVolume -= 0.1f;
            yield return new WaitForSeconds(fadeSeconds);

            if (currentVolume <= 0)
            {
                currentVolume = 0;
            }
            sources[index].volume = currentVolume;
        }
    }

    IEnumerator FadeIn(int index)
    {
        float currentVolume = sources[index].volume;
        float fadeSeconds = FADE_HOW_MANY_SECONDS;

        // The elevator sound is too long to match up with the travel myself
        if (sources[index].clip.name == "elevator music_combined_02")
        {
            fadeSeconds = 0.1f;
        }

        // Rises by 0.05 per step; from 0 to 1 that is 20 steps, about 6 s at 0.3 s or 2 s at 0.1
        // s.
        while (currentVolume < maxVolume[index])
        {
            currentVolume += 0.05f;
            yield return new WaitForSeconds(fadeSeconds);

            if (currentVolume >= 1)
            {
                currentVolume = 1;
            }
            sources[index].volume = currentVolume;
        }
    }

    void PlaySounds()
    {
        foreach (AudioSource source in sources)
        {
            source.Play();
        }
    }

    void StopSounds()
    {
        foreach (AudioSource source in sources)
        {
            source.Stop();
        }
    }

}
