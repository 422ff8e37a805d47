/*
 * Runs the profile screen: Start fills in name, gold, win ratio, play time, unlocked legendary
 * cards and the chosen board, then waits for the camera fade-in. Update handles navigation to
 * other scenes, cycling through unlocked boards, and a card inspect overlay with an optional
 * detailed info panel. While the overlay is open, clicks only close it or open the info panel, and
 * they can't reach the menu buttons. Scene changes go through Transfer, which blocks input, waits
 * for the fade-out and then loads the target scene.
 */
using System;
using UnityEngine;
using System.Collections;

public class ProfileController : MonoBehaviour
{
    [SerializeField]
    private StaticSprite _boardSprite;
    [SerializeField]
    private int _numBoards;

    [SerializeField]
    private MeshText _name;
    [SerializeField]
    private MeshText _timePlayed;
    [SerializeField]
    private MeshText _winRatio;
    [SerializeField]
    private MeshText _gold;

    [SerializeField]
    private Card[] _cards;
    [SerializeField]
    private StaticSprite _profileSprite;
    [SerializeField]
    private CardData _cardData;

    [SerializeField]
    private GameObject _inspect;

    [SerializeField]
    private Card _inspectCard;

    [SerializeField]
    private Notification _notification;

    [SerializeField]
    private CardInfo _cardInfo;

    [SerializeField]
    private GameObject _moreInfoObject;

    /// <summary>
    /// The inspect overlay's active state is the only record of inspect mode, so Awake hides it to
    /// start outside that mode.
    /// </summary>
    private bool isInspecting { get { return _inspect.activeSelf; } }
    private bool pause;

    private void Awake()
    {
        _inspect.SetActive(false);
    }

    private void Start()
    {
        _profileSprite.CurrentFrame = Profile.Variables["Portrait"];
        _name.Text = Fetcher.Text["Misc_Name"] + ": " + Profile.Name;
        _gold.Text = Fetcher.Text["Misc_Gold"] + ": " + Profile.Variables["Gold"];
        // Division by zero losses gives Infinity, or NaN when wins are also zero; both are shown
        // as 0.00, so 3 wins and 0 losses reads 0.00.
        float winRatio = (float)Profile.Variables["Wins"] / (float)Profile.Variables["Losses"];
        if (float.IsNaN(winRatio))
        {
            winRatio = 0f;
        }
        if (float.IsInfinity(winRatio))
        {
            winRatio = 0f;
        }
        _winRatio.Text = string.Format(Fetcher.Text["Misc_WinRatio"], Profile.Variables["Wins"], Profile.Variables["Losses"], winRatio.ToString("0.00"));
        TimeSpan span = TimeSpan.FromSeconds(Profile.Variables["SecondsPlayed"]);
        // Whole hours come from TotalHours, so days fold into hours: 90000 seconds shows as "25h
        // 0min", and 5400 shows "1h 30min".
        _timePlayed.Text = Fetcher.Text["Misc_TimePlayed"] + ": " + (int)span.TotalHours + "h " + span.Minutes + "min";

        for (int i = 0; i < _cards.Length; i++)
        {
            _cards[i].SetCard(_cardData.GetLegendary(i));
            // Each legendary slot i shows card i from the card data, but only once its Legendary
            // counter reaches 100.
            _cards[i].gameObject.SetActive(Profile.Variables["Legendary" + i] >= 100);
        }

        // Clamps the saved board index into 0 to numBoards - 1, then falls back to board 0 if that
        // board isn't unlocked.
        _boardSprite.CurrentFrame = Math.Min(_numBoards - 1, Math.Max(0, Profile.Variables["Board"]));
        if (Profile.Variables["UnlockedBoard" + _boardSprite.CurrentFrame] < 100)
        {
            _boardSprite.CurrentFrame = 0;
        }

        pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(() => pause = false);
    }

    private void Update()
    {
        if (pause) return;
        if (ScreenTutorial.IsActive) return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Sounds.Play("Misc_Menu_Back");
            StartCoroutine(Transfer("Map"));
            // Runs after StartCoroutine, whose first step stops at the fade wait, so the log is
            // saved before the scene loads.
            Quests.Log.Save();
        }
        else if (isInspecting)
        {
            // In inspect mode only mouse release is handled, and Escape is still checked first.
            if (Input.GetMouseButtonUp(0))
            {
                RaycastHit hitInfo;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hitInfo, 100))
                {
                    if (hitInfo.collider.gameObject.name == "More Info")
                    {
                        _cardInfo.gameObject.SetActive (true);
                        _moreInfoObject.SetActive(false);
                        _cardInfo.SetCard(_inspect.GetComponentInChildren<Card>().cardID);
                        // Returns early so the overlay stays open with the info panel showing; any
                        // other release closes both.
                        return;
                    }
                }
                _cardInfo.gameObject.SetActive(false);
                _moreInfoObject.SetActive(false);
                Sounds.Play("Gameplay_Card_Drawing");
                _inspect.SetActive (false);
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                if (hitInfo.collider.name == "Button")
                {
                    Sounds.Play("Misc_Menu_Forward");
                }
                else if (hitInfo.collider.name.Contains("Map"))
                {
                    Sounds.Play("Misc_Menu_Back");
                    StartCoroutine(Transfer("Map"));
                    Quests.Log.Save();
                }
                else if (hitInfo.collider.name.Contains("Deck Editor"))
                {
                    Sounds.Play("Misc_Menu_Forward");
                    DeckManagerController.ReturnScene = Application.loadedLevelName;
                    StartCoroutine(Transfer("Deck Manager"));
                }
                else if (hitInfo.collider.name.Contains("Help"))
                {
                    Sounds.Play("Misc_Menu_Forward");
                    StartCoroutine(Transfer("Help"));
                }
                else if (hitInfo.collider.name.Contains("Options"))
                {
                    Sounds.Play("Misc_Menu_Forward");
                    StartCoroutine(Transfer("Options"));
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                if (hitInfo.collider.name == "Board")
                {
                    int current = _boardSprite.CurrentFrame;
                    int next = current;
                    // Steps forward with wraparound until it finds a board whose UnlockedBoard
                    // value is at least 100, or comes back to the current one. With 3 boards,
                    // current 0, board 1 locked and board 2 unlocked, next becomes 2.
                    do
                    {
                        if (++next >= _numBoards)
                        {
                            next = 0;
                        }
                    }
                    while ((Profile.Variables["UnlockedBoard"+next] < 100) && (next != current));

                    // Coming back to the current board means no other board is unlocked; the frame
                    // and saved board stay as they were.
                    if (next == current)
                    {
                        _notification.Popup("Error_NoUnlockedBoards");
                    }
                    // Sets the displayed frame and the saved Board variable in one chained
                    // assignment.
                    _boardSprite.CurrentFrame = Profile.Variables["Board"] = next;
                }
                else if (hitInfo.collider.name.Contains("Card "))
                {
                    Sounds.Play("Gameplay_Card_Picking");
                    _inspect.SetActive(true);
                    _moreInfoObject.SetActive(true);
                    // Card buttons open the overlay on release, and the next release is then
                    // handled by the inspect branch.
                    _inspectCard.SetCard(hitInfo.collider.GetComponent<Card>().cardID);
                }
            }
        }
    }

    public IEnumerator Transfer(string location)
    {
        // Stops input for the rest of this scene, because pause is never cleared after this point.
        pause = true;
        bool isFading = true;
        Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);

        while (isFading)
        {
            yield return null;
        }

        Services.LoadLevel(location);
    }
}
