/*
 * Runs a name-and-portrait entry screen. Typed letters and digits edit a name capped at
 * Profile.NameLength, clicking "Picture" cycles the portrait through frames 0 to 7, and clicking
 * "Done" writes the name into profile variables and fades out to load Home2. Input is ignored
 * while the camera fades in or a tutorial is active.
 */
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;

public class SpecialBoosterController : MonoBehaviour
{
    [SerializeField]
    private MeshText _name;

    [SerializeField]
    private StaticSprite _profileSprite;

    private bool pause;
    private bool firstInput;

    private void Start()
    {
        _name.Text = Profile.Name;
        _profileSprite.CurrentFrame = Profile.Variables["Portrait"];

        // The first accepted keystroke clears the prefilled profile name instead of appending to
        // it.
        firstInput = true;
        pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(() => pause = false);
    }

    private void Update()
    {
        if (pause) return;
        if (ScreenTutorial.IsActive) return;

        // Input.inputString holds every character typed this frame, so backspace only counts when
        // it is the whole string.
        if (Input.inputString == "\b")
        {
            if (_name.Text.Length > 0)
            {
                _name.Text = _name.Text.Substring(0, _name.Text.Length - 1);
            }
        }
        else if (Regex.IsMatch(Input.inputString, @"^[a-zA-Z0-9]"))
        {
            if (firstInput)
            {
                _name.Text = string.Empty;
                firstInput = false;
            }
            // The regex only checks the first character, so all of this frame's input is appended
            // before being trimmed to the length limit.
            _name.Text += Input.inputString;

            if (_name.Text.Length > Profile.NameLength)
            {
                _name.Text = _name.Text.Substring(0, Profile.NameLength);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                if (hitInfo.collider.name == "Picture")
                {
                    // Wraps after 7: for example, 7 becomes 0 and 3 becomes 4. The new value is
                    // stored and shown at once.
                    _profileSprite.CurrentFrame = Profile.Variables["Portrait"] = (Profile.Variables["Portrait"] == 7 ? 0 : Profile.Variables["Portrait"] + 1);
                }
                else if (hitInfo.collider.name == "Done")
                {
                    for (int i = 0; i < Profile.NameLength; i++)
                    {
                        // Positions past the typed name are stored as 0, so every NameCharacter
                        // slot up to NameLength is overwritten.
                        Profile.Variables["NameCharacter" + i] = (i < _name.Text.Length ? _name.Text[i] : 0);
                    }
                    StartCoroutine(Transfer("Home2"));
                }
            }
        }
    }

    public IEnumerator Transfer(string location)
    {
        Profile.Variables["ProfileCreated"] = 100;

        pause = true;
        bool isFading = true;
        Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);

        // Polls each frame until the fade-out callback clears the flag, then loads the scene.
        while (isFading)
        {
            yield return null;
        }

        Services.LoadLevel(location);
    }
}
