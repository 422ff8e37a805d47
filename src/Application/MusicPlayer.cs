/*
 * Plays background music with the same fade-in, fade-out, single Instance and AutoDestroyNext
 * handling as the ambiance player. It also keeps the source's initial volume in startVolume, so
 * UpdateVolume can rebuild the ceiling when the profile's music multiplier changes.
 */
using System;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
  public static MusicPlayer Instance { get; private set; }

  private float maxVolume;
  private float startVolume;
  private bool loop;
  private bool isFadingOut;

  public static void FadeOut()
  {
    if (Instance != null)
      Instance.isFadingOut = true;
  }

  public static void UpdateVolume()
  {
    if (Instance == null)
      return;
    Instance.maxVolume = Instance.startVolume * Profile.MusicVolumeMultiplier;
    // The new level is applied at once instead of faded. If a fade-out is running, Update keeps
    // lowering the volume from this value.
    Instance.audio.volume = Instance.maxVolume;
  }

  public static bool AutoDestroyNext { get; set; }

  private void Awake()
  {
    if (AutoDestroyNext)
    {
      Destroy(gameObject);
      AutoDestroyNext = false;
      return;
    }
    if (Instance != null)
      Debug.LogWarning("More than one music player detected!");
    Instance = this;
    startVolume = audio.volume;
    maxVolume = startVolume * Profile.MusicVolumeMultiplier;
    loop = audio.loop;
    Play(audio.clip);
  }

  public void Play(AudioClip clip)
  {
    if (clip == null)
      return;
    isFadingOut = false;
    audio.volume = 0;
    audio.loop = loop;
    audio.clip = clip;
    audio.Play();
  }

  public void Play(string clip)
  {
    if (String.IsNullOrEmpty(clip))
      return;
    try
    {
      Play((Resources.Load("Clips/" + clip) as GameObject).GetComponent<ClipLink>().Clip);
    }
    catch
    {
      Debug.LogError("Couldn't play Clips/" + clip);
    }
  }

  private void OnDisable()
  {
    if (AutoDestroyNext || Instance != this)
      return;
    Instance = null;
  }

  private void Update()
  {
    if (isFadingOut)
    {
      if (audio.volume > 0)
        audio.volume = Math.Max(audio.volume - Variables.Transitions.MusicFadeSpeed * Time.deltaTime, 0);
    }
    else
    {
      if (audio.volume >= maxVolume)
        return;
      audio.volume = Math.Min(audio.volume + Variables.Transitions.MusicFadeSpeed * Time.deltaTime, maxVolume);
    }
  }
}
