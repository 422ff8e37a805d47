/*
 * Runs the card-combining scene. Awake builds a working copy of the player's library and moves out
 * of it every card reserved by a saved deck file and every legendary card, recording those in
 * removedCards. Update turns mouse input into drags between a scrolling nine-card library grid and
 * the two input slots. CheckCombine decides whether the result slot shows the result card, a
 * blacked-out unknown card or the no-card marker. Clicking an unknown result records the discovery
 * and plays Discover. Transfer puts every held and reserved card back, replaces and saves the
 * library, fades out and loads ReturnScene; draggingState records where a dragged card came from
 * so ReturnCard can put it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

public class AlchemyController : MonoBehaviour
{
    #region Variables
    public static string ActiveDeck = "Deck_1";

    /// <summary>
    /// Joins the persistent data folder, ActiveDeck and ".txt"; with the default value this is the
    /// persistent data folder plus "/Deck_1.txt".
    /// </summary>
    public static string FilePath
    {
        get { return Application.persistentDataPath + "/" + ActiveDeck + ".txt"; }
    }
    /// <summary>
    /// _NUM is the count of real modes and is used in Update to wrap the sort button back to
    /// Alphabetical.
    /// </summary>
    private enum SortModes
    {
        Alphabetical,
        Rarity,
        Duplicates,
        Arrows,
        Theme,
        Icons,
        _NUM,
    }
    /// <summary>
    /// Nine visible library slots arranged as three rows of three, found by name in Awake.
    /// </summary>
    private Card[] libraryCards = new Card[9];
    private GameObject[] highlightObjects = new GameObject[9];

    [SerializeField]
    private CardData _cardData;
	[SerializeField]
	private GameObject _library;
    [SerializeField]
    private Transform _libraryButton;
    [SerializeField]
    private GameObject _libraryDropBox;
    [SerializeField]
    private Card _dragCard;
	[SerializeField]
	private GameObject _fader;
    [SerializeField]
    private MeshText _librarySortMode;
    [SerializeField]
    private Card _cardA;
    [SerializeField]
    private Card _cardB;
    [SerializeField]
    private Card _cardResult;
    [SerializeField]
    private Notification _notification;
    [SerializeField]
    private GameObject _unknownCard;
    [SerializeField]
    private GameObject _noCard;
    [SerializeField]
    private float _scaleSpeed = 1.0f;
    [SerializeField]
    private float _zoomCardScale = 3.2f;
    [SerializeField]
    private Vector2 _zoomCardPosition = Vector3.zero;
    [SerializeField]
    private float _scrollSpeed = 15;

    [SerializeField]
    private CardInfo _cardInfo;
    [SerializeField]
    private GameObject _moreInfoObject;

    [SerializeField]
    private ParticleSystem _particleEffect;

    private GameObject draggingButton;
    /// <summary>
    /// 0 means nothing is dragged, 1 a card taken from the library, 2 from slot A, 3 from slot B
    /// and 4 from the result slot; ReturnCard uses this value to send the card back.
    /// </summary>
    private int draggingState = 0;
    /// <summary>
    /// Index returned by the last GetCombination in CheckCombine; it forms the Profile key
    /// "DiscoveredCombination" + index when a discovery is made.
    /// </summary>
    private int combination;

    /// <summary>
    /// Time and local position at the moment a drag begins, compared on release to tell a tap from
    /// a drag.
    /// </summary>
    private float dragStart;
	private Vector3 dragStartPos;

    private bool draggingCard { get { return draggingState >= 1 && draggingState <= 4; } }
    private bool draggingLibraryCard { get { return draggingState == 1; } }

    private bool pause;
    /// <summary>
    /// Working copy of the library; cards held in slots or being dragged are subtracted from it
    /// until Transfer adds them back.
    /// </summary>
    private List<Library.Entry> library;
    /// <summary>
    /// Cards hidden from this scene (deck reservations and legendaries), added back to the library
    /// in Transfer.
    /// </summary>
    private List<Library.Entry> removedCards;

    /// <summary>
    /// Last row offset drawn; ForceRefresh sets it to -1 so the next _Refresh always redraws,
    /// because a real step is never negative.
    /// </summary>
    private int previousLibraryStep = 0;
    /// <summary>
    /// Fractional row offset; _Refresh rounds it to choose the top visible row.
    /// </summary>
    private float currentLibraryStep = 0;
    private bool lookingAtCard = false;

    private SortModes librarySortMode;

    /// <summary>
    /// The getter is private, so other code can only set the scene to return to; Escape and Back
    /// load it through Transfer.
    /// </summary>
    public static string ReturnScene
    {
        private get;
        set;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Maps the scroll handle's local y to 0..1 as |y - 5| / 10: y = 5 gives 0, y = 0 gives 0.5, y
    /// = -5 gives 1. _Refresh uses this value minus 0.5 as the scroll velocity, so a handle at rest
    /// at 0 does not scroll.
    /// </summary>
    private float Button(Transform buttonTransform)
    {
        return Mathf.Clamp(Mathf.Abs(buttonTransform.localPosition.y - 5) / 10.0f, 0, 1);
    }
    /// <summary>
    /// Places the handle at y = 6.5 - 13 * val, clamped to ±6.5; val 0 gives 6.5, 0.5 gives 0 and 1
    /// gives -6.5.
    /// </summary>
    private void Button(Transform buttonTransform, float val)
    {
        Vector3 p = buttonTransform.localPosition;
        p.y = Mathf.Clamp(6.5f-13*val, -6.5f, 6.5f);
        buttonTransform.localPosition = p;
    }

    private void Awake()
    {
        draggingState = 0;

		// Each saved deck is checked against this copy so that a deck needing more cards than are
		// owned is rejected.
		library = Library.Copy();
		List<Library.Entry>[] decks = new List<Library.Entry>[6];
		// Deck files Deck_1 to Deck_6 are read through DeckEditorController's static path, which
		// stays set to Deck_6 after the loop.
		for(int i = 0; i < 6; i++)
		{
			DeckEditorController.ActiveDeck = "Deck_"+(i+1);
			if(System.IO.File.Exists(DeckEditorController.FilePath))
			{
				string[] savedCards = SteamExtensions.ReadAllLines(DeckEditorController.FilePath);
				// Only the second line of a deck file is read, as comma-separated card IDs; blank
				// entries are skipped and int.Parse throws on any other non-numeric entry.
				string[] cardIDs = savedCards[1].Split(',');
				List<Library.Entry> deckCards = new List<Library.Entry>();
				foreach(string cardID in cardIDs)
				{
					if(cardID.Trim() == string.Empty)
						continue;

					int realID = int.Parse(cardID);

					// Claims one copy per ID from the copy, so duplicates in a deck must also be
					// covered by the owned amount.
					if(Contains(library, realID) && Get(library, realID).Amount > 0)
					{
						// Has card
						Get(library, realID).Amount--;
						if(Contains(deckCards, realID))
						{
							// Has dupes
							Get(deckCards, realID).Amount++;
						}
						else
						{
							// new
							deckCards.Add(new Library.Entry(int.Parse(cardID), 1));
						}

					}
					else
					{
						// Doesn't have card?
						Debug.LogError("Couldn't create deck. Roll back.");
						// On the first ID that cannot be covered, the copies claimed so far go
						// back and the deck list is emptied; the loop then goes on with the
						// remaining IDs into the fresh list.
						foreach(var e in deckCards)
						{
						    Get(library, e.ID).Amount += e.Amount;
						}
						deckCards = new List<Library.Entry>();
					}
				}
				// Request return of cards.
				foreach(var e in deckCards)
				{
				    Get(library, e.ID).Amount += e.Amount;
				}
				decks[i] = deckCards;
			}
		}
		// Builds one entry per card with the largest amount any single deck uses, not the sum. For
		// example, deck 1 using 2 of a card and deck 3 using 1 reserves 2.
		List<Library.Entry> deckUniques = new List<Library.Entry>();
		foreach(var deck in decks)
		{
			if(deck != null)
			{
				foreach(var entry in deck)
				{
					bool found = false;
					foreach(var unique in deckUniques)
					{
						if(entry.ID == unique.ID)
						{
							if(entry.Amount > unique.Amount)
							{
								unique.Amount = entry.Amount;
							}
							found = true;
							break;
						}
					}
					if(!found)
					{
						deckUniques.Add(new Library.Entry(entry.ID, entry.Amount));
					}
				}
			}
		}
		// Subtracts each reservation; an entry is removed once the reservation reaches the owned
		// amount, otherwise reduced (owned 3, reserved 2 leaves 1 shown). The i-- keeps the index
		// on the element that moved into the removed slot.
		foreach(var unique in deckUniques)
		{
			for(int i = 0; i < library.Count; i++)
			{
				if(unique.ID == library[i].ID)
				{
					if(unique.Amount >= library[i].Amount)
					{
						library.RemoveAt(i--);
					}
					else
					{
						library[i].Amount -= unique.Amount;
					}
				}
			}
		}
        // Hide cards beloging to decks
		this.removedCards = new List<Library.Entry>(deckUniques);

        // Hide legendary cards
        for (int i = 0; i < library.Count; i++)
        {
            // Card IDs index CardData.cards directly. A legendary entry is moved whole into
            // removedCards, and i-- again compensates for the removal.
            if (_cardData.cards[library[i].ID].rarity == CardData.CardRarity.legendary)
            {
                this.removedCards.Add(new Library.Entry(library[i].ID, library[i].Amount));
                library.RemoveAt(i--);
            }
        }

        #region Generate card objects
        for (int i = 0; i < 9; i++)
        {
            // The library object must have children named "Card 1".."Card 9" and "Highlight
            // 1".."Highlight 9".
            libraryCards[i] = _library.transform.FindChild("Card " + (i + 1)).GetComponent<Card>();
            highlightObjects[i] = _library.transform.FindChild("Highlight " + (i + 1)).gameObject;
        }

        _libraryDropBox.SetActive(false);
        _dragCard.gameObject.SetActive(false);
        #endregion
    }
    private void Start()
    {
        _cardA.gameObject.SetActive(false);
        _cardB.gameObject.SetActive(false);
        _cardResult.gameObject.SetActive(false);
        // With both slots hidden, this leaves only the no-card marker showing.
        CheckCombine();

        ForceRefresh();

        // Input stays blocked until the camera fade-in callback clears pause.
        this.pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(delegate
		{
			this.pause = false;
		});
    }
    /// <summary>
    /// Sorts the given list in place on every call, then draws the visible rows only when the
    /// rounded row offset has changed. The scroll handle drag calls it each frame, so it both sorts
    /// and scrolls continuously.
    /// </summary>
    private void _Refresh(Transform buttonTransform, Card[] cardObjects, List<Library.Entry> cards, ref float curStep, ref int prevStep, MeshText sortModeText, SortModes sortMode)
    {
        switch(sortMode)
        {
            // Any value not listed, including _NUM, falls back to the alphabetical sort.
            default:
            case SortModes.Alphabetical:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                });
                sortModeText.Text = Fetcher.Text["Misc_Alphabetical"];
                break;
            case SortModes.Duplicates:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    // Larger amounts come first, with ties broken by name.
                    int result = b.Amount - a.Amount;
                    if (result == 0)
                    {
                        return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                    }
                    else
                    {
                        return result;
                    }
                });
                sortModeText.Text = Fetcher.Text["Misc_Duplicates"];
                break;
            case SortModes.Rarity:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    // Higher rarity values come first, then by name.
                    int result = (int)_cardData.cards[b.ID].rarity - (int)_cardData.cards[a.ID].rarity;
                    if (result == 0)
                    {
                        return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                    }
                    else
                    {
                        return result;
                    }
                });
                sortModeText.Text = Fetcher.Text["Misc_Rarity"];
                break;
            case SortModes.Arrows:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    // More arrows first, then the higher SortVal, then by name.
                    int result = _cardData.cards[b.ID].arrowSet.Count() - _cardData.cards[a.ID].arrowSet.Count();
                    if (result == 0)
                    {
                        result = _cardData.cards[b.ID].arrowSet.SortVal() - _cardData.cards[a.ID].arrowSet.SortVal();
                    }
                    if (result == 0)
                    {
                        return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                    }
                    else
                    {
                        return result;
                    }
                });
                sortModeText.Text = Fetcher.Text["Misc_Arrows"];
                break;
            case SortModes.Theme:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    // Ascending by gameSeries, then by name.
                    int result = _cardData.cards[a.ID].gameSeries.CompareTo(_cardData.cards[b.ID].gameSeries);
                    if (result == 0)
                    {
                        return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                    }
                    else
                    {
                        return result;
                    }
                });
                sortModeText.Text = Fetcher.Text["Misc_Theme"];
                break;
            case SortModes.Icons:
                cards.Sort(delegate(Library.Entry a, Library.Entry b)
                {
                    // Higher TypeVal first, then by name.
                    int result = _cardData.cards[b.ID].TypeVal - _cardData.cards[a.ID].TypeVal;
                    if (result == 0)
                    {
                        return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
                    }
                    else
                    {
                        return result;
                    }
                });
                sortModeText.Text = Fetcher.Text["Misc_Icons"];
                break;
        }

        float val = Button(buttonTransform);
		// Row count is the ceiling of count / 3, and the last three rows are the furthest scroll.
		// For example, 10 cards make 4 rows, so totalStep is 1; 9 or fewer cards give 0 and no
		// scrolling.
		int numLines = (cards.Count) / 3;
		if(cards.Count % 3 > 0)
		{
			numLines++;
		}
		int totalStep = Math.Max(0, numLines-3);

		// Handle deflection drives the offset over time. With the handle at the bottom (val 1) and
		// _scrollSpeed 15, the offset grows by 7.5 rows per second, then is clamped to
		// 0..totalStep.
		curStep += (val-0.5f)*Time.deltaTime*_scrollSpeed;
		curStep = Mathf.Clamp(curStep, 0, totalStep);

		int step = Mathf.RoundToInt(curStep);

		if(step == prevStep)
		{
            return;
		}
        Sounds.Play("Gameplay_Enemy_Card_Turns_Shown_To_Player", 0.5f, 0, true);

		for(int i = 0; i < 9; i++)
		{
			// Slot i shows the list item at step * 3 + i; slots past the end of the list are
			// hidden.
			int c = step*3 + i;
			if(c < cards.Count)
			{
				cardObjects[i].gameObject.SetActive(true);
				cardObjects[i].SetCard(cardObjects[i].cardID = cards[c].ID);
				cardObjects[i].transform.FindChild("Multiples").GetComponent<MeshText>().Text = "x"+cards[c].Amount;
				// Material 1 marks an entry whose copies are all taken out. Otherwise rarity picks
				// the frame, skipping 1: rarity 0 uses material 0 and rarity 1 uses material 2.
				if(cards[c].Amount == 0)
				{
					cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[1];
				}
				else
				{
					int materialIndex = (int)_cardData.cards[cards[c].ID].rarity;
					if(materialIndex > 0)
					{
						materialIndex++;
					}
					cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[materialIndex];
				}
				int resultCard = 0;
				// With both slots empty, highlights go on for cards that cannot combine at all.
				// With one slot filled, they go on for cards with no combination with that card
				// (-1). With both filled, every visible card is highlighted.
				if(!_cardA.gameObject.activeSelf && !_cardB.gameObject.activeSelf)
				{
					highlightObjects[i].SetActive(!_cardData.CanBeCombined(cardObjects[i].cardID));
				}
				else if(_cardA.gameObject.activeSelf && !_cardB.gameObject.activeSelf)
				{
					highlightObjects[i].SetActive(_cardData.GetCombination(_cardA.cardID, cardObjects[i].cardID, out resultCard) == -1);
				}
				else if(_cardB.gameObject.activeSelf && !_cardA.gameObject.activeSelf)
				{
					highlightObjects[i].SetActive(_cardData.GetCombination(_cardB.cardID, cardObjects[i].cardID, out resultCard) == -1);
				}
				else
				{
					highlightObjects[i].SetActive(true);
				}
			}
			else
			{
				cardObjects[i].gameObject.SetActive(false);
			}
		}
		prevStep = step;
    }
    private void Refresh()
    {
        _Refresh(_libraryButton, libraryCards, library, ref currentLibraryStep, ref previousLibraryStep, _librarySortMode, librarySortMode);
    }
    private void ForceRefresh()
    {
        previousLibraryStep = -1;
        Refresh();
    }
    /// <summary>
    /// Linear scan by ID that returns on the first match.
    /// </summary>
    private bool Contains(List<Library.Entry> collection, int cardID)
    {
        foreach (var i in collection)
        {
            if (cardID == i.ID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first entry with the ID, or null when there is none; callers that write
    /// Get(...).Amount rely on the entry being present.
    /// </summary>
    private Library.Entry Get(List<Library.Entry> collection, int cardID)
    {
        foreach (var i in collection)
        {
            if (cardID == i.ID)
            {
                return i;
            }
        }
        return null;
    }
    /// <summary>
    /// Moves the drag card to the mouse ray's x and y while keeping its own z depth.
    /// </summary>
    private void SnapDragCard()
    {
        Vector3 p = _dragCard.transform.position;
        Vector3 o = Camera.main.ScreenPointToRay(Input.mousePosition).origin;
        p = new Vector3(o.x, o.y, p.z);
        _dragCard.transform.position = p;
    }
    /// <summary>
    /// Puts the dragged card back where draggingState says it came from. It does not reset
    /// draggingState; the callers in Update do that.
    /// </summary>
    private void ReturnCard()
    {
        switch (draggingState)
        {
            case 0:
                return;
            case 1:
                // The library entry still exists, because picking a card up only decrements its
                // amount, even down to 0.
                Get(library, _dragCard.cardID).Amount++;
                break;
            case 2:
                _cardA.SetCard(_dragCard.cardID);
                _cardA.gameObject.SetActive(true);
                break;
            case 3:
                _cardB.SetCard(_dragCard.cardID);
                _cardB.gameObject.SetActive(true);
                break;
            case 4:
                _cardResult.SetCard(_dragCard.cardID);
                _cardResult.gameObject.SetActive(true);
                break;
        }
    }
    private void Save()
    {
    }

    /// <summary>
    /// Shrinks a uniform scale back toward 1 at _scaleSpeed per second. A drop sets the scale to
    /// 1.15, so at speed 1 it settles in 0.15 seconds.
    /// </summary>
    private void Plop(Transform t)
    {
        if (t.localScale.x != 1)
        {
            float s = t.localScale.x;
            s -= Time.deltaTime * _scaleSpeed;
            if (s < 1)
            {
                s = 1;
            }
            t.localScale = new Vector3(s, s, 1);
        }
    }

    private void CheckCombine()
    {
        // Everything in the result slot is hidden first, so exactly one of the result card,
        // unknown card or no-card marker ends up shown.
        _cardResult.gameObject.SetActive(false);
        _unknownCard.SetActive(false);
        _noCard.SetActive(false);
        if (_cardA.gameObject.activeSelf && _cardB.gameObject.activeSelf)
        {
            int resultCard;
            combination = _cardData.GetCombination(_cardA.cardID, _cardB.cardID, out resultCard);
            if (combination == -1)
            {
                _noCard.SetActive(true);
            }
            else
            {
                _cardResult.SetCard(resultCard);
                // The result card shows only after the Profile value for this combination reaches
                // 100; otherwise the unknown card is shown in black, which Discover later
                // brightens.
                if (Profile.Variables["DiscoveredCombination" + combination] >= 100)
                {
                    _cardResult.gameObject.SetActive(true);
                }
                else
                {
                    _unknownCard.SetActive(true);
                    _unknownCard.renderer.material.color = Color.black;
                }
            }
        }
        else
        {
            _noCard.SetActive(true);
        }
    }

    private void Update()
    {
        #region Input Components
        if (pause)
        {
            return;
        }
        if (ScreenTutorial.IsActive)
        {
            return;
        }
        // Escape puts any dragged card back before Transfer, so the card is counted when held
        // cards are handed back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Sounds.Play("Misc_Menu_Back");
            ReturnCard();
            Save();
            StartCoroutine(Transfer(ReturnScene));
            return;
        }
        #endregion
        #region Scale components
        // Each frame these eases the bounce scale set on drop back to normal.
        Plop(_library.transform);
        Plop(_cardA.transform.parent);
        Plop(_cardB.transform.parent);
        Plop(_cardResult.transform.parent);
        #endregion
        // While zoomed in on a card, a release either opens the detail panel (when it hits "More
        // Info") or closes the zoom; no other input is handled.
        if (lookingAtCard)
        {
            if (Input.GetMouseButtonUp(0))
            {
				Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit rh;
				if(Physics.Raycast(r, out rh, 100))
				{
                    if (rh.collider.gameObject.name == "More Info")
                    {
                        _cardInfo.gameObject.SetActive(true);
                        _moreInfoObject.SetActive(false);
                        _cardInfo.SetCard(_dragCard.cardID);
                        return;
                    }
				}
                _cardInfo.gameObject.SetActive(false);
                _moreInfoObject.SetActive(false);
                Sounds.Play("Gameplay_Card_Drawing");
                // Resets the drag card to its normal 0.8 scale after the zoomed view.
                _dragCard.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                _dragCard.gameObject.SetActive(false);
                lookingAtCard = false;
				_fader.SetActive(false);
            }
            return;
        }

        #region Get Inputs
		if (Input.GetMouseButtonDown(0))
		{
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rh;
			if (Physics.Raycast(r, out rh, 100))
			{
                // Bounce
                Bounce.BounceThis(rh.collider.gameObject);
				// Scroll
				if(rh.collider.gameObject == _libraryButton.gameObject)
				{
					draggingButton = rh.collider.gameObject;
				}
                // Cards
                else if (rh.collider.gameObject.name.Contains("Card "))
                {
					Sounds.Play("Gameplay_Card_Picking");
                    //Library
                    if (rh.collider.gameObject.transform.parent.gameObject.name == "Library")
                    {
                        int cardID = rh.collider.gameObject.GetComponent<Card>().cardID;
                        // A card can only be picked up while copies are left. The count drops at
                        // once and ForceRefresh redraws the new amount.
                        if (Get(library, cardID).Amount > 0)
                        {
                            draggingState = 1;
                            dragStart = Time.realtimeSinceStartup;
                            SnapDragCard();
                            dragStartPos = _dragCard.transform.localPosition;
                            _dragCard.gameObject.SetActive(true);
                            _dragCard.SetCard(_dragCard.cardID = cardID);
                            Get(library, cardID).Amount--;
                            ForceRefresh();
                        }
                    }
                    // Result Card
                    // Not allowed to pick up result card as the result, directly.
                }
                // Drop areas
                else if (rh.collider.gameObject.name.Contains("Drop Area"))
                {
					Sounds.Play("Gameplay_Card_Picking");
                    Card card;
					switch(rh.collider.transform.parent.gameObject.name)
					{
						case "Slot A":
							card = _cardA;
							break;
						case "Slot B":
							card = _cardB;
							break;
						case "Slot Result":
							card = _cardResult;
							break;
						default:
							card = null;
							break;
					}
                    // Click on Card Result
                    if (card == _cardResult && _unknownCard.gameObject.activeSelf)
                    {
                        Sounds.Play("Alchemy_Combine_Cards");
                        Profile.Variables["DiscoveredCombination" + combination] = 100;
                        StartCoroutine(Discover());
                        return;
                    }
                    else if (card == _cardResult && _noCard.gameObject.activeSelf)
                    {
                        if (_cardA.gameObject.activeSelf && _cardB.gameObject.activeSelf)
                        {
                            _notification.Popup("Error_NoCombination");
                        }
                        else
                        {
                            _notification.Popup("Error_TwoCards");
                        }
                        return;
                    }

                    // Only a visible slot card can be picked up. Taking the result hides A and B,
                    // which were already subtracted from the library when placed, so they are used
                    // up.
                    if (card != null && card.gameObject.activeSelf)
                    {
                        if (card == _cardA)
                        {
                            draggingState = 2;
                        }
                        else if (card == _cardB)
                        {
                            draggingState = 3;
                        }
                        else if (card == _cardResult)
                        {
                            draggingState = 4;
                            _cardA.gameObject.SetActive(false);
                            _cardB.gameObject.SetActive(false);
                        }

                        dragStart = Time.realtimeSinceStartup;
                        SnapDragCard();
                        dragStartPos = _dragCard.transform.localPosition;
                        _dragCard.gameObject.SetActive(true);
                        _dragCard.SetCard(card.cardID);
                        card.gameObject.SetActive(false);
                        // The library drop box is shown only for cards taken from a slot, giving
                        // them a place to go back to.
                        _libraryDropBox.SetActive(true);
                    }
                }
				else if(rh.collider.gameObject.name == "Library Sort Mode")
				{	
					Sounds.Play("Misc_Menu_Forward");
					// Steps to the next mode and wraps at _NUM.
					this.librarySortMode++;
					if(this.librarySortMode == SortModes._NUM)
					{
						// Alphabetical
						this.librarySortMode = SortModes.Alphabetical;
					}
					ForceRefresh();
				}
                else if (rh.collider.gameObject.name == "Back")
                {
                    Sounds.Play("Misc_Menu_Back");
                    Save();
                    StartCoroutine(Transfer(ReturnScene));
                    return;
                }
            }
        }
		// Dragging
        else if (Input.GetMouseButton(0))
        {
			if(draggingButton != null)
			{
				Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
				Vector3 pos = draggingButton.transform.position;
				// The handle follows the mouse y in world space, then is clamped to local ±5,
				// which keeps Button's value between 0 and 1.
				pos.y = r.origin.y;
				draggingButton.transform.position = pos;
				pos = draggingButton.transform.localPosition;
				pos.y = Mathf.Clamp(pos.y, -5, 5);
				draggingButton.transform.localPosition = pos;
				Refresh();
			}
			else if(this.draggingCard)
			{
				SnapDragCard();
			}
        }
        // Click up
        else if (Input.GetMouseButtonUp(0))
		{
			if(draggingButton != null)
			{
				// Releasing puts the handle back at y = 0, where Button gives 0.5 and scrolling
				// stops.
				Vector3 p = draggingButton.transform.localPosition;
				p.y = 0;
				draggingButton.transform.localPosition = p;
				draggingButton = null;
			}
			else if(draggingCard)
			{
                bool isTap = false;
				// A release within TapTime and within TapDistance of the start counts as a tap. It
				// opens the zoomed view and sends the card straight back to its source, so viewing
				// changes nothing.
				if (Time.realtimeSinceStartup - dragStart < Variables.Input.TapTime)
				{
					float d = (dragStartPos - _dragCard.transform.localPosition).magnitude;
					if (d < Variables.Input.TapDistance)
					{
						// Let player look at card
						_fader.SetActive(true);
						lookingAtCard = true;
                        _moreInfoObject.SetActive(true);
						_dragCard.transform.localScale = new Vector3(_zoomCardScale, _zoomCardScale, 1);
						_dragCard.transform.localPosition = new Vector3(_zoomCardPosition.x, _zoomCardPosition.y, _dragCard.transform.localPosition.z);
						ReturnCard();
                        isTap = true;
					} 
				}
                if (isTap == false)
                {
                    Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit rh;
                    if (Physics.Raycast(r, out rh, 100))
                    {
                        // Only an object named exactly "Drop Area" accepts the card; any other
                        // hit, or none, sends it back.
                        if (rh.collider.gameObject.name == "Drop Area")
                        {
                            if (draggingCard)
                            {
                                if (rh.collider.transform.parent.gameObject.name == "Library")
                                {
									Sounds.Play("Misc_Deck_Editor_Drop_Card");
                                    _library.transform.localScale = new Vector3(1.15f, 1.15f, 1);
                                    // A card from a slot may have an ID with no entry left in the
                                    // working copy, such as a newly made result, so a new entry is
                                    // added. CheckCombine runs because an input slot may have just
                                    // been emptied.
                                    if (Contains(library, _dragCard.cardID))
                                    {
                                        Get(library, _dragCard.cardID).Amount++;
                                    }
                                    else
                                    {
                                        library.Add(new Library.Entry(_dragCard.cardID, 1));
                                    }
                                    CheckCombine();
                                }
                                else
                                {
                                    Card card;
                                    switch (rh.collider.transform.parent.gameObject.name)
                                    {
                                        case "Slot A":
                                            card = _cardA;
                                            break;
                                        case "Slot B":
                                            card = _cardB;
                                            break;
                                        // Other parents, such as the result slot, do not accept
                                        // drops, and the card goes back.
                                        default:
                                            card = null;
                                            ReturnCard();
                                            break;
                                    }
                                    if (card != null)
                                    {
                                        if (card.gameObject.activeSelf)
                                        {
                                            ReturnCard();
                                            _notification.Popup("Error_CardSlotFilled");
                                        }
                                        else if (_cardResult.gameObject.activeSelf)
                                        {
                                            ReturnCard();
                                            _notification.Popup("Error_ResultSlot");
                                        }
                                        else
                                        {
											Sounds.Play("Misc_Deck_Editor_Drop_Card");
                                            card.SetCard(_dragCard.cardID);
                                            card.transform.parent.localScale = new Vector3(1.15f, 1.15f, 1);
                                            card.gameObject.SetActive(true);
                                            CheckCombine();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
							Sounds.Play("Misc_Menu_Back");
                            ReturnCard();
                        }
                    }
                    else
                    {
						Sounds.Play("Misc_Menu_Back");
                        ReturnCard();
                    }

                    _dragCard.gameObject.SetActive(false);
                }

				_libraryDropBox.SetActive(false);
				draggingState = 0;
				// Clears drag state and redraws so counts and highlights match the new slots.
				ForceRefresh();
            }
			else
			{
				Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit rh;
				if(Physics.Raycast(r, out rh, 100))
				{
					if(rh.collider.gameObject.name == "Up")
					{
						// Moves one whole row; _Refresh clamps the offset and redraws because the
						// rounded step changes.
						currentLibraryStep--;
						Refresh();
					}
					else if(rh.collider.gameObject.name == "Down")
					{
						currentLibraryStep++;
						Refresh();
					}
				}
			}
        }
        // Mouse scroll
        else if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rh;
            // Only colliders on layer 8 are tested here, and the hit must be named "Scroll Area";
            // scrolling the wheel forward moves up a row.
            if (Physics.Raycast(r, out rh, 100,1 << 8))
            {
                if (rh.collider.gameObject.name == "Scroll Area")
                {
                    currentLibraryStep--;
                    Refresh();
                }
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rh;
            if (Physics.Raycast(r, out rh, 100, 1 << 8))
            {
                if (rh.collider.gameObject.name == "Scroll Area")
                {
                    currentLibraryStep++;
                    Refresh();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Slides a slot card to x = 6.5 over 0.2 s while shrinking it from 0.9 to 0.7, drops it to y =
    /// -4.5 over 0.3 s, then hides it and restores its position and 0.9 scale for reuse.
    /// </summary>
    private IEnumerator MoveCard(Transform card)
    {
        Vector3 beginning = card.position;

        Vector3 start = card.position;
        Vector3 end = new Vector3(6.5f, start.y, start.z);

        for (float counter = 0; counter < 0.2f; counter += Time.deltaTime)
        {
            card.position = Vector3.Lerp(start, end, counter / 0.2f);
            card.localScale = Vector3.Lerp(new Vector3(0.9f, 0.9f, 1), new Vector3(0.7f, 0.7f, 1), counter / 0.2f);
            yield return null;
        }

        card.position = end;

        yield return null;

        start = end;
        end = new Vector3(start.x, -4.5f, start.z);

        for (float counter = 0; counter < 0.3f; counter += Time.deltaTime)
        {
            card.position = Vector3.Lerp(start, end, counter / 0.3f);
            yield return null;
        }

        card.position = end;

        yield return null;

        card.gameObject.SetActive(false);
        card.position = beginning;
        card.localScale = new Vector3(0.9f, 0.9f, 1);
    }

    /// <summary>
    /// Sends A and then B off 0.2 s apart and blocks input. The black unknown card is brightened
    /// through yellow to white and then faded out over the shown result, after which input returns;
    /// the particles stay on for 1.8 s more.
    /// </summary>
    private IEnumerator Discover()
    {
        Card cardA = _cardA;
        Card cardB = _cardB;
        StartCoroutine(MoveCard(cardA.transform));
        // delay
        for (float counter = 0; counter < 0.2f; counter += Time.deltaTime)
            yield return null;

        StartCoroutine(MoveCard(cardB.transform));

        pause = true;
        yield return null;

        _particleEffect.gameObject.SetActive(true);

        Color color = _unknownCard.renderer.material.color;
        for (float counter = 0; counter < 0.4f; counter += Time.deltaTime)
        {
            // Raising red and green together gives yellow; blue then follows to reach white.
            color.r = color.g = Mathf.Lerp(0, 1, counter / 0.4f);
            _unknownCard.renderer.material.color = color;
            yield return null;
        }
        color.r = color.g = 1;
        _unknownCard.renderer.material.color = color;
        yield return null;

        for (float counter = 0; counter < 0.4f; counter += Time.deltaTime)
        {
            color.b = Mathf.Lerp(0, 1, counter / 0.4f);
            _unknownCard.renderer.material.color = color;
            yield return null;
        }
        color.b = 1;
        _unknownCard.renderer.material.color = color;

        // delay
        for (float counter = 0; counter < 0.2f; counter += Time.deltaTime)
            yield return null;

        _cardResult.gameObject.SetActive(true);

        for (float counter = 0; counter < 0.4f; counter += Time.deltaTime)
        {
            color.a = 1 - Mathf.Lerp(0, 1, counter / 0.4f);
            _unknownCard.renderer.material.color = color;
            yield return null;
        }
        _unknownCard.gameObject.SetActive(false);

        pause = false;

        yield return null;

        for (float counter = 0; counter < 1.8f; counter += Time.deltaTime)
        {
            yield return null;
        }
        _particleEffect.gameObject.SetActive(false);
    }

    private IEnumerator Transfer(string location)
    {
		// Cards still in the slots were taken from the library when dragged in, so they are
		// counted back here.
		if(_cardA.gameObject.activeSelf)
		{
			bool found = false;
			foreach (var i in library)
			{
				if (i.ID == _cardA.cardID)
				{
					i.Amount++;
					found = true;
					break;
				}
			}
			if (!found)
			{
				library.Add(new Library.Entry(_cardA.cardID, 1));
			}
		}
		if(_cardB.gameObject.activeSelf)
		{
			bool found = false;
			foreach (var i in library)
			{
				if (i.ID == _cardB.cardID)
				{
					i.Amount++;
					found = true;
					break;
				}
			}
			if (!found)
			{
				library.Add(new Library.Entry(_cardB.cardID, 1));
			}
		}
		// The result is returned only when A is hidden, meaning the result was made (by a pickup
		// or Discover). A result merely shown beside filled slots is not counted, because A and B
		// are returned instead.
		if(_cardResult.gameObject.activeSelf && !_cardA.gameObject.activeSelf)
		{
			bool found = false;
			foreach (var i in library)
			{
				if (i.ID == _cardResult.cardID)
				{
					i.Amount++;
					found = true;
					break;
				}
			}
			if (!found)
			{
				library.Add(new Library.Entry(_cardResult.cardID, 1));
			}
		}

		// Give back cards
		foreach(var c in removedCards)
        {
            bool found = false;
            // Add them to the library
            foreach (var a in library)
            {
                if (a.ID == c.ID)
                {
                    a.Amount += c.Amount;
                    found = true;
					break;
                }
            }
            if (!found)
            {
				library.Add(new Library.Entry(c.ID, c.Amount));
            }
        }

        // All hidden cards are back in the list by this point, so the list written here holds
        // every card counted in Awake, plus any made results and minus used inputs.
        Library.Replace(library);
        Services.Save();
        pause = true;

        // The scene is loaded only after the fade-out callback fires.
        bool isFading = true;
        Camera.main.GetComponent<CameraFader>().FadeOut(delegate
        {
            isFading = false;
        });
        while (isFading)
        {
            yield return null;
        }

        Services.LoadLevel(location);
    }
    #endregion
}
