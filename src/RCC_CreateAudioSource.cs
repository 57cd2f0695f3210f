/*
 * Builds a child AudioSource under a given object with distance, volume, clip and looping
 * settings, and keeps each owner's sources under one "All Audio Sources" container. On each call
 * it enables or disables the sources in that container from the stored "sound" preference. A
 * second static helper adds a high-pass filter to an existing source.
 */
using UnityEngine;
using UnityEngine.Audio;

public class RCC_CreateAudioSource : MonoBehaviour
{

    #region instant
    public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {
        // The new object starts at the owner's position and rotation, so the sound comes from the
        // owner.
        GameObject audioObject = new GameObject(audioName);
        audioObject.transform.position = go.transform.position;
        audioObject.transform.rotation = go.transform.rotation;
        audioObject.transform.parent = go.transform;
        
        audioObject.AddComponent<AudioSource>();
        audioObject.GetComponent<AudioSource>().minDistance = minDistance;
        audioObject.GetComponent<AudioSource>().maxDistance = maxDistance;
        audioObject.GetComponent<AudioSource>().volume = volume;
        audioObject.GetComponent<AudioSource>().clip = audioClip;
        audioObject.GetComponent<AudioSource>().loop = loop;
        // When both distances are zero the sound is not positional. Spatial blend 0 is fully 2D; 1
        // is fully 3D with distance falloff.
        if (minDistance == 0f && maxDistance == 0f)
        {
            audioObject.GetComponent<AudioSource>().spatialBlend = 0f;
        }
        else
        {
            audioObject.GetComponent<AudioSource>().spatialBlend = 1f;
        }
        if (playNow)
        {
            audioObject.GetComponent<AudioSource>().playOnAwake = true;
            audioObject.GetComponent<AudioSource>().Play();
        }
        else
        {
            audioObject.GetComponent<AudioSource>().playOnAwake = false;
        }
        // For a 2.5-second clip the object is removed 2.5 seconds later. With no clip it is
        // removed at the end of the frame.
        if (destroyAfterFinished)
        {
            if (audioClip)
                Destroy(audioObject, audioClip.length);
            else
                Destroy(audioObject);
        }

        // BY TAKING PARENT OF THE AUDIOSOURCE IF IT IS NOT NULL
        if (go.transform.Find("All Audio Sources"))
        {
            // SetParent keeps the world position here, so the source stays on the owner.
            audioObject.transform.SetParent(go.transform.Find("All Audio Sources"));

            // MUTED BY SOUND SETTINGS
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                for (int i = 0; i < (go.transform.Find("All Audio Sources")).gameObject.transform.childCount; i++)
                {
                    (go.transform.Find("All Audio Sources")).gameObject.transform.GetChild(i).GetComponent<AudioSource>().enabled = false;
                }
            }

            // UNMUTED BY SOUND SETTINGS
            else
            {
                for (int i = 0; i < (go.transform.Find("All Audio Sources")).gameObject.transform.childCount; i++)
                {
                    (go.transform.Find("All Audio Sources")).gameObject.transform.GetChild(i).GetComponent<AudioSource>().enabled = true;
                }
            }
        }

        else
        {
            // This is the owner's first source, so the container is made here. Reparenting with
            // false keeps local offsets of zero, so the container and the source both sit at the
            // owner's origin.
            GameObject parent = new GameObject("All Audio Sources");
            parent.transform.SetParent(go.transform, false);
            audioObject.transform.SetParent(parent.transform, false);

            // MUTED BY SOUND SETTINGS
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    (go.transform.Find("All Audio Sources")).gameObject.transform.GetChild(i).GetComponent<AudioSource>().enabled = false;
                }
            }

            // UNMUTED BY SOUND SETTINGS
            else
            {
                for (int i = 0; i < parent.transform.childCount; i++)
                {
                    (go.transform.Find("All Audio Sources")).gameObject.transform.GetChild(i).GetComponent<AudioSource>().enabled = true;
                }
            }
        }

        return audioObject.GetComponent<AudioSource>();
    }
    #endregion

    /// <summary>
    /// Each call adds a new filter. The int level becomes the resonance Q, and a null source does
    /// nothing.
    /// </summary>
    public static void NewHighPassFilter(AudioSource source, float freq, int level)
    {
        if (source == null)
            return;

        AudioHighPassFilter highPass = source.gameObject.AddComponent<AudioHighPassFilter>();
        highPass.cutoffFrequency = freq;
        highPass.highpassResonanceQ = level;
    }

}
