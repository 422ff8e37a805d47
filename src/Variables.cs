/*
 * Scene singleton that exposes inspector-set build platform, transition timings and input
 * thresholds through static properties. Awake registers the instance and throws if one already
 * exists.
 */
using UnityEngine;

public class Variables : MonoBehaviour
{
    public enum BuildPlatform { Windows, Steam, iOS, Android }

    [System.Serializable]
    public class TransitionsVariables
    {
        public float SphereSize = 3.8f;
        public float ScaleTime = .3f;
        public float SpawnTime = .013f;
        public float MusicFadeSpeed = 1.5f;
    }

    [System.Serializable]
    public class InputVariables
    {
        public float TapTime = .12f;
        public float TapDistance = 1.8f;
    }

    [SerializeField]
    private BuildPlatform _platform = BuildPlatform.Steam;
    [SerializeField]
    private TransitionsVariables _transitions;
    [SerializeField]
    private InputVariables _input;

    /// <summary>
    /// Transitions, Input and Platform dereference instance directly, so they throw a
    /// NullReferenceException if read before Awake runs; callers can check this first.
    /// </summary>
    public static bool IsInitialized { get { return instance != null; } }
    public static TransitionsVariables Transitions { get { return instance._transitions; } }
    public static InputVariables Input { get { return instance._input; } }
    public static BuildPlatform Platform { get { return instance._platform; } }

    private static Variables instance;
    private void Awake()
    {
        // A second Variables component in the scene throws here, and the first registered instance
        // remains the one in use.
        if (IsInitialized)
        {
            throw new System.Exception("You can't have two libraries in the scene!");
        }
        instance = this;
    }
}
