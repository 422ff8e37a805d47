/*
 * Pools a fixed set of AudioSources to play named clips from a serialized list, with a per-clip
 * cooldown that Update counts down. _Play finds the clip by name and drops the request if its
 * cooldown is running. Otherwise it uses the first idle source, or else the entry with the
 * smallest recorded timeStart. The static Play overloads set the shared setLoop flag that _Play
 * reads, so they must set it before calling _Play. The flag stays as set until the next static
 * call.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
  [SerializeField]
  private AudioClip[] _clips;
  [SerializeField]
  private AudioSource[] _sources;
  public static Sounds Instance { get; private set; }

  private Sounds.Entries[] entries;
  private float[] cooldowns;
  private static bool setLoop = false;

  private void Start()
  {
    if (Instance != null)
      Debug.LogWarning("More then one sound list is not allowed!");
    Instance = this;
    entries = new Sounds.Entries[_sources.Length];
    for (int index = 0; index < entries.Length; ++index)
    {
      entries[index] = new Sounds.Entries();
      entries[index].source = _sources[index];
      // timeStart is recorded only here at startup, so the stealing order rests on these values.
      entries[index].timeStart = Time.realtimeSinceStartup;
    }
    cooldowns = new float[_clips.Length];
  }

  private void OnDestroy()
  {
    Instance = null;
  }

  private void Update()
  {
    // Cooldowns use scaled deltaTime, so they do not run down while Time.timeScale is 0.
    for (int index = 0; index < cooldowns.Length; ++index)
    {
      if (cooldowns[index] > 0.0f)
        cooldowns[index] = Mathf.Max(0.0f, cooldowns[index] - Time.deltaTime);
    }
  }

  public static void Play(string clipName, float volume = 1f, float cooldown = 0f, bool soundManager = true)
  {
    if (Instance == null)
      return;
    // Resetting setLoop makes every one-shot call non-looping, even right after a looping call.
    Sounds.setLoop = false;
    Instance._Play(clipName, volume, cooldown, true);
  }

  public AudioSource _Play(string clipName, float volume = 1f, float cooldown = 0f, bool single = true)
  {
    AudioClip clip = null;
    int clipIndex = -1;
    for (int index = 0; index < _clips.Length; ++index)
    {
      if (_clips[index].name == clipName)
      {
        // A clip still cooling down is skipped and null is returned, so callers of the AudioSource
        // overload can receive null.
        if (cooldowns[index] > 0.0f)
          return null;
        clip = _clips[index];
        clipIndex = index;
        break;
      }
    }
    if (clip == null)
    {
      Debug.LogWarning("Couldn't find sound: " + clipName + " in the sound list. Skipped playing it!");
      return null;
    }
    if (single && cooldowns[clipIndex] > 0.0f)
    {
      foreach (Sounds.Entries entry in entries)
      {
        if (entry.source.isPlaying && entry.source.clip.name == clipName)
        {
          entry.source.timeSamples = 0;
          entry.source.volume = volume * Profile.SoundVolumeMultiplier;
          entry.source.loop = Sounds.setLoop;
          if (Sounds.setLoop)
            entry.source.priority = 0;
          entry.source.clip = clip;
          cooldowns[clipIndex] = cooldown * Time.timeScale;
          return entry.source;
        }
      }
    }
    foreach (Sounds.Entries entry in entries)
    {
      if (!entry.source.isPlaying)
      {
        entry.source.volume = volume * Profile.SoundVolumeMultiplier;
        entry.source.loop = Sounds.setLoop;
        if (Sounds.setLoop)
          entry.source.priority = 0;
        entry.source.clip = clip;
        entry.source.Play();
        cooldowns[clipIndex] = cooldown * Time.timeScale;
        return entry.source;
      }
    }
    // When every source is busy, the one with the earliest timeStart is taken. entries[0] is the
    // default if no entry is below float.MaxValue.
    float oldestStart = float.MaxValue;
    AudioSource audioSource = entries[0].source;
    for (int index = 0; index < entries.Length; ++index)
    {
      if (entries[index].timeStart < oldestStart)
      {
        oldestStart = entries[index].timeStart;
        audioSource = entries[index].source;
      }
    }
    audioSource.volume = volume * Profile.SoundVolumeMultiplier;
    audioSource.loop = Sounds.setLoop;
    if (Sounds.setLoop)
      audioSource.priority = 0;
    audioSource.clip = clip;
    audioSource.Play();
    cooldowns[clipIndex] = cooldown;
    return audioSource;
  }

  public static AudioSource Play(string clipName, bool loop, float volume = 1f, float cooldown = 0f)
  {
    if (Instance == null)
      return null;
    Sounds.setLoop = loop;
    if (!loop)
      return Instance._Play(clipName, volume, 0.0f, true);
    return Instance._Play(clipName, volume, 0.0f, true);
  }

  private class Entries
  {
    public AudioSource source;
    public float timeStart;
  }
}
