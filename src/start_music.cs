/*
 * Plays background music through the attached AudioSource: Start plays music[0] looping at half
 * volume, and stop() and end() switch that same source to music[1] and music[2].
 */
using UnityEngine;

public class start_music : MonoBehaviour
{   
    public AudioClip[]    music;
    private AudioSource   back;

    void Start()
    {   
        GetComponent<AudioSource>().clip = music[0];
        GetComponent<AudioSource>().Play();
        // Loop and volume are set after Play but still apply to the playing clip, and they remain
        // for clips that stop and end swap in.
        back = GetComponent<AudioSource>();
        back.loop = true;
        back.volume = 0.5f;
    }

    public void stop()
    {   
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = music[1];
        GetComponent<AudioSource>().Play();
    }

    public void end()
    {   
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = music[2];
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        
    }
}
