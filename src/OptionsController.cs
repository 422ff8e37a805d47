/*
 * Runs the options screen, where four horizontal sliders set music, sound and ambiance volume and
 * battle speed, each stored as an integer from 0 to 100 in Profile.Variables. Start places each
 * slider knob and its label from the stored values, then blocks input until the camera fade-in
 * finishes. Update turns mouse presses, drags and releases into knob movement, value writes and
 * live volume updates, and it also handles the back, reset and delete-save buttons. Every exit
 * goes through Transfer, which saves the variables before fading out and loading the next scene.
 */
using UnityEngine;
using System.Collections;

public class OptionsController : MonoBehaviour
{
    /// <summary>
    /// Half the width of each slider track in local units, so knobs travel from -5.5 to 5.5 and the
    /// 0 to 100 range maps across 11 units.
    /// </summary>
    private static readonly float clamp = 5.5f;
    /// <summary>
    /// True while a fade or popup is in progress; Update ignores all input until a callback clears
    /// it.
    /// </summary>
    private bool pause;
    /// <summary>
    /// The knob grabbed on mouse-down, or null; only the four slider knobs are ever stored here.
    /// </summary>
    private GameObject draggingButton;

    [SerializeField]
    private GameObject _musicButton;
    [SerializeField]
    private GameObject _soundButton;
    [SerializeField]
    private GameObject _ambianceButton;
    [SerializeField]
    private GameObject _speedButton;

    [SerializeField]
    private MeshText _musicNumber;
    [SerializeField]
    private MeshText _soundNumber;
    [SerializeField]
    private MeshText _ambianceNumber;
    [SerializeField]
    private MeshText _speedNumber;

    [SerializeField]
    private Popup _popup;

    [SerializeField]
    private GameObject _backButton;

    [SerializeField]
    private GameObject _deleteSaveData;

    private string battleSpeedNumber
    {
        get
        {
            // Battle speed is shown as a multiplier, so a stored 50 gives 1 + 0.5 = "1.5x" and 0
            // gives "1x".
            return (1f + (Profile.Variables["BattleSpeed"] / 100f)).ToString("G7") + "x";
        }
    }

    private void Start()
    {
        // Maps a stored 0 to 100 value onto the track: 0 gives x = -5.5, 50 gives 0, 100 gives
        // 5.5. The same formula is inverted when dragging.
        _musicButton.transform.localPosition = new Vector3(-clamp + ((clamp * 2f) * ((Profile.Variables["MusicVolume"] / 100f))), 0f, -1f);
        _soundButton.transform.localPosition = new Vector3(-clamp + ((clamp * 2f) * ((Profile.Variables["SoundVolume"] / 100f))), 0f, -1f);
        _ambianceButton.transform.localPosition = new Vector3(-clamp + ((clamp * 2f) * ((Profile.Variables["AmbianceVolume"] / 100f))), 0f, -1f);
        _speedButton.transform.localPosition = new Vector3(-clamp + ((clamp * 2f) * ((Profile.Variables["BattleSpeed"] / 100f))), 0f, -1f);

        _musicNumber.Text = Profile.Variables["MusicVolume"].ToString();
        _soundNumber.Text = Profile.Variables["SoundVolume"].ToString();
        _ambianceNumber.Text = Profile.Variables["AmbianceVolume"].ToString();
        _speedNumber.Text = battleSpeedNumber;

        pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(() => pause = false);
    }

    private void Update()
    {
        // Also covers the frames after Transfer starts, so a second click can't start another
        // scene change.
        if (pause) return;
        if (ScreenTutorial.IsActive) return;

        // Because this is an else-if chain, only one input case runs per frame, so a drag is first
        // moved on the frame after its mouse-down.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Sounds.Play("Misc_Menu_Back");
            StartCoroutine(Transfer("Profile"));
        }
        else if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                // Grabbing a knob only records it; movement and value writes happen in the
                // held-button branch.
                if ((hitInfo.collider.gameObject == _musicButton) || (hitInfo.collider.gameObject == _soundButton) || (hitInfo.collider.gameObject == _ambianceButton) || (hitInfo.collider.gameObject == _speedButton))
                {
                    draggingButton = hitInfo.collider.gameObject;
                }
                else if (hitInfo.collider.name == "Back")
                {
                    Sounds.Play("Misc_Menu_Back");
                    StartCoroutine(Transfer("Profile"));
                }
                else if (hitInfo.collider.gameObject.name == "Reset Button")
                {
                    // The back button is hidden while the reset popup is open, and OnHidePopup
                    // shows it again and resumes input.
                    pause = true;
                    _backButton.SetActive(false);
                    StartCoroutine(_popup.ShowPopup(OnHidePopup, "Misc_ResetLibrary", 4, "Misc_ResetYes", Reset, 7, "Misc_ResetNo", () => { }));
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (draggingButton != null)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 position = draggingButton.transform.position;
                // Takes only the ray's world x so the knob follows the cursor horizontally, then
                // clamps in local space to keep it on the track.
                position.x = ray.origin.x;
                draggingButton.transform.position = position;

                position = draggingButton.transform.localPosition;
                position.x = Mathf.Clamp(position.x, -clamp, clamp);
                draggingButton.transform.localPosition = position;

                // Inverts the placement formula, for example local x = 2.75 gives (2.75 + 5.5) /
                // 11 = 0.75, which is stored as 75.
                float percent = (position.x + clamp) / (clamp * 2f);
                MeshText number = null;
                string variable = string.Empty;
                if (draggingButton == _musicButton)
                {
                    number = _musicNumber;
                    variable = "MusicVolume";
                }
                else if (draggingButton == _soundButton)
                {
                    number = _soundNumber;
                    variable = "SoundVolume";
                }
                else if (draggingButton == _ambianceButton)
                {
                    number = _ambianceNumber;
                    variable = "AmbianceVolume";
                }
                else if (draggingButton == _speedButton)
                {
                    number = _speedNumber;
                    variable = "BattleSpeed";
                }

                int value = Mathf.RoundToInt((percent * 100f));
                // The value is written on every drag frame, not just on release, so changes apply
                // while dragging.
                Profile.Variables[variable] = value;
                if (draggingButton == _speedButton)
                {
                    number.Text = battleSpeedNumber;
                }
                else
                {
                    number.Text = value.ToString();
                }

                // Called on every drag frame for any slider, battle speed included, so volume
                // changes are heard right away.
                MusicPlayer.UpdateVolume();
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Plays a sound only after releasing the sound slider; releasing any other slider is
            // silent.
            if (draggingButton == _soundButton)
            {
                Sounds.Play("Misc_Menu_Forward");
            }
            draggingButton = null;

            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                // The delete-save button fires on release, while the other buttons fire on press.
                if (hitInfo.collider.gameObject == _deleteSaveData)
                {
                    pause = true;
                    StartCoroutine(_popup.ShowPopup(() => pause = false, "Misc_NukeSaveFile", 4, "DeckManager_Yes", () =>
                    {
                        // Clears profile, quests and library, saves the cleared state, then
                        // restarts at the intro scene.
                        Profile.Reset();
                        Quests.Reset();
                        Library.Reset();
                        Services.Save();

                        Application.LoadLevel("Intro");
                    }, 7, "DeckManager_No", () => { }));
                }
            }
        }
    }

    private void OnHidePopup()
    {
        _backButton.SetActive(true);
        pause = false;
    }

    /// <summary>
    /// Used by the reset popup's yes answer, and it clears only the library, unlike the delete-save
    /// path.
    /// </summary>
    private void Reset()
    {
        Library.Reset();
    }

    public IEnumerator Transfer(string location)
    {
        // Saves before fading, so slider changes persist even though the scene load comes later.
        Profile.Variables.Save();

        pause = true;
        bool isFading = true;
        Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);

        // Polls once per frame until FadeOut's callback clears the flag; the scene loads only
        // after the fade completes.
        while (isFading)
        {
            yield return null;
        }

        Services.LoadLevel(location);
    }
}
