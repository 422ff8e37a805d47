/*
 * Sets a sprite's frame to the saved portrait once the profile is initialized, at start.
 */
using UnityEngine;

public class PlayerSprite : MonoBehaviour
{
    [SerializeField]
    private StaticSprite _sprite;

    private void Start()
    {
        if (Profile.IsInitialized)
        {
            _sprite.CurrentFrame = Profile.Variables["Portrait"];
        }
    }
}
