/*
 * Runs a screen where the player moves cards from their collection into a recycler and trades them
 * for a random gift booster once their combined value reaches a threshold. Awake copies the stored
 * collection and holds back cards used in saved decks, plus legendary and beta cards, in
 * removedCards. It also fills the nine card slots of each panel. Update turns clicks, drags,
 * Ctrl-clicks, wheel and slider input into moves between the library and recycler lists, each
 * followed by ForceRefresh or Refresh to redraw the three visible rows. Transfer ends the screen:
 * it merges the recycler and held-back cards back into the library, replaces the stored
 * collection, fades out and loads the next scene; Recycle empties the recycler first, so those
 * cards are spent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Steamworks;

public class RecycleController : MonoBehaviour
{
	#region Sort Modes
	/// <summary>
	/// Library sort modes, cycled by the sort button; _NUM marks the end, where cycling wraps back
	/// to Rarity.
	/// </summary>
	enum SortModes
	{
		Rarity,
		Duplicates,
		Arrows,
		Icons,
		_NUM,
	};
	#endregion

	/// <summary>
	/// Value the recycler needs before the recycle button appears, counted by CountValue; for
	/// example 4 uncommons and 4 rares give 8 + 12 = 20.
	/// </summary>
	private const int valueToRecycle = 20;

	[SerializeField]
	private CardData _cardData;
	[SerializeField]
	private GameObject _library;
	[SerializeField]
	private GameObject _recycler;
	[SerializeField]
	private Transform _libraryButton;
	[SerializeField]
	private Transform _recyclerButton;
	[SerializeField]
	private GameObject _libraryDropBox; // Where a card is dropped into library
	[SerializeField]
	private GameObject _recyclerDropBox; // Where a card is dropped into recycler
	[SerializeField]
	private Card _dragCard;
	[SerializeField]
	private GameObject _fader; // So that it can be disabled when dragging a card.
	[SerializeField]
	private MeshText _librarySortMode;
	[SerializeField]
	private MeshText _recyclerSortMode;
	[SerializeField]
	private MeshText _cardNumber; // Displayed on the recycle button.
	[SerializeField]
	private Notification _notification;
	[SerializeField]
	private GameObject _recycleButton;
	[SerializeField]
	private CardInfo _cardInfo;
	[SerializeField]
	private GameObject _moreInfoObject;
	[SerializeField]
	private ParticleSystem _particleEffect;
	[SerializeField]
	private float _scaleSpeed = 1f; // lower results in slower animation
    [SerializeField]
    private float _zoomCardScale = 3.2f;
    [SerializeField]
    private Vector2 _zoomCardPosition = Vector2.zero;
	[SerializeField]
	private float _scrollSpeed = 15f;

	private GameObject draggingButton; // Button being dragged to indicate scrolling through the card lists.
	private bool draggingCard; // Card being dragged (duh).
	private bool draggingLibraryCard; // True if draggign from Library to Recycler.
	private float dragStart;
	private Vector3 dragStartPos;

	/// <summary>
	/// The nine slot objects per panel, found by name in Awake; they show three rows of three, so
	/// the first visible card is list index step * 3.
	/// </summary>
	private Card[] libraryCards = new Card[9];
	private Card[] recyclerCards = new Card[9];

	/// <summary>
	/// Set while fading in, recycling or transferring; Update ignores all input while it is true.
	/// </summary>
	private bool pause; // No input allowed
	private List<Library.Entry> library; // Card collection in Library
    /// <summary>
    /// Cards hidden from the library for this screen: the most copies any saved deck uses, plus
    /// every legendary and beta card. Transfer adds them back so the stored collection keeps them.
    /// </summary>
    private List<Library.Entry> removedCards; // Set aside. Card collection!
	private List<Library.Entry> recycler; // Cards put into the recycler

	// Ints are current card steps. Each step is 3 cards.
	private int previousLibraryStep;
	/// <summary>
	/// Float so the slider can scroll by fractions of a step per frame; _Refresh clamps it and
	/// rounds it to the shown step, which is kept in the int field.
	/// </summary>
	private float currentLibraryStep;
	private int previousRecyclerStep; 
	private float currentRecyclerStep;

    private bool lookingAtCard; // true if looking at an individual card

	private bool skipSound; // used to skip scrolling sound

	private SortModes librarySortMode;
	private SortModes recyclerSortMode;

    /// <summary>
    /// Booster pool for the gift; Recycle picks one entry at random with equal odds.
    /// </summary>
    private static readonly EBooster[] rewards = {
        EBooster.HealthyWeapon,
        EBooster.IttleHeroes,
        EBooster.IttleVillain, 
        EBooster.HighExplosive,
        EBooster.Bizarre,
        EBooster.FateOfTheEarth,
        EBooster.Martian,
        EBooster.JamPacked,
        EBooster.PrincessRemedy
    };

	#region Properties
	// Where to transfer the scene at the end
    public static string ReturnScene 
    { 
        // Read only when Escape or the Map button starts Transfer, to choose the scene it loads.
        private get;
        set;
    }
    #endregion

	#region From Carousel
	/// <summary>
	/// Maps the slider's local y to a scroll value: y 0 gives 0.5 (no scroll), y 5 gives 0 and y -5
	/// gives 1; the drag code clamps y to that range.
	/// </summary>
	private float Button(Transform buttonTransform) // Returns between 0 and 1 inclusive
	{
		return Mathf.Clamp(Mathf.Abs(buttonTransform.localPosition.y - 5f) / 10f, 0f, 1f);
	}
	/// <summary>
	/// Sets y = 6.5 - 13 * val, clamped, so val 0 puts the button at 6.5, 0.5 at 0 and 1 at -6.5.
	/// </summary>
	private void Button(Transform buttonTransform, float val) // Takes value 0 to 1 (inclusive)
	{
		Vector3 pos = buttonTransform.localPosition;
		pos.y = Mathf.Clamp(5.5f + 1f - 6.5f * 2f * val, -6.5f, 6.5f);
		buttonTransform.localPosition = pos;
	}
	#endregion

	void Awake() {
		// Works on a copy, so nothing is written to the stored collection until Transfer calls
		// Library.Replace.
		library = Library.Copy();
		List<Library.Entry>[] recyclableCards = new List<Library.Entry>[6];
		for( int i = 0; i < 6; i++) {
			// ActiveDeck is set before FilePath is read on each pass, so the six decks are looked
			// up in turn and missing files are skipped.
			DeckEditorController.ActiveDeck = "Deck_" + (i+1);
			if( System.IO.File.Exists(DeckEditorController.FilePath) ) {
				string[] content = SteamExtensions.ReadAllLines(DeckEditorController.FilePath);
				// The second line of the deck file holds comma-separated card IDs; blank entries
				// such as one after a trailing comma are skipped, while int.Parse throws on any
				// other entry that is not a whole number.
				string decklist = content[1];
				string[] ids = decklist.Split(new char[]{','});

				List<Library.Entry> deckCards = new List<Library.Entry>();
				foreach(string x in ids) {
					if( x.Trim() == string.Empty ) {
						continue;
					}
					int id = int.Parse(x);
					// Each copy is taken from the library only to check that the deck uses no more
					// copies than are owned; if one is missing, the copies taken so far are put
					// back and deckCards starts over empty.
					if(Contains(library, id) && Get(library, id).Amount > 0) {
						Get(library, id).Amount--;
						if(Contains(deckCards, id)) {
							Get(deckCards, id).Amount++;
						} else {
							deckCards.Add(new Library.Entry(int.Parse(x), 1));
						}
					} else {
						Debug.LogError("Couldn't create deck. Roll back.");
						foreach(Library.Entry e in deckCards) {
							Get(library, e.ID).Amount += e.Amount;
						}
						deckCards = new List<Library.Entry>();
					}
				}
				
				// Gives back every copy taken for the check, so the library is unchanged and the
				// next deck is checked against the full collection.
				foreach(Library.Entry card in deckCards) {
					Get(library, card.ID).Amount += card.Amount;
				}

				recyclableCards[i] = deckCards;
			}
		}

		// Calculate how many unique cards they used to build their 6 decks.
		List<Library.Entry> recyclableRecords = new List<Library.Entry>();
		// For each card ID, keeps the highest count used by any single deck, because decks share
		// copies: if deck 1 uses 2 of a card and deck 2 uses 1, the record is 2.
		foreach(List<Library.Entry> x in recyclableCards) {
			if(x != null) {
				foreach(Library.Entry e in x) {
					bool foundRecord = false;
					foreach(Library.Entry record in recyclableRecords) {
						if(e.ID == record.ID) {
							if(e.Amount > record.Amount) {
								record.Amount = e.Amount;
							}
							foundRecord = true;
							break;
						}
					}
					if(!foundRecord) {
						recyclableRecords.Add(new Library.Entry(e.ID, e.Amount));
					}
				}
			}
		}
		// Hides the recorded copies from the library: owning 3 with a record of 2 leaves 1 to
		// recycle, while a record equal to the owned count removes the entry. The i-- after
		// RemoveAt keeps the loop from skipping the entry that shifts into slot i.
		foreach(Library.Entry record in recyclableRecords) {
			for(int i = 0; i < library.Count; i++) {
				if(record.ID == library[i].ID) {
                    if(record.Amount >= library[i].Amount) {
                        library.RemoveAt(i--);
                    } else {
                        library[i].Amount -= record.Amount;
                    }
				}
			}
		}

        // Starts with the same entry objects as recyclableRecords; Transfer adds their amounts
        // back.
        removedCards = new List<Library.Entry>(recyclableRecords);

        // Legendary cards cannot be recycled here, so the whole stack moves to removedCards, again
        // with i-- to recheck the shifted slot.
        for (int i = 0; i < library.Count; ++i) {
            if (_cardData.cards[library[i].ID].rarity == CardData.CardRarity.legendary) {
                removedCards.Add(new Library.Entry(library[i].ID, library[i].Amount));
                library.RemoveAt(i--);
            }
        }
        // Beta cards are set aside the same way.
        for (int i = 0; i < library.Count; ++i) {
            if (_cardData.cards[library[i].ID].betaCard) {
                removedCards.Add(new Library.Entry(library[i].ID, library[i].Amount));
                library.RemoveAt(i--);
            }
        }

		recycler = new List<Library.Entry>();

		for( int i = 0; i < 9; i++ ) {
			// Slot i of each array is the panel's child named "Card " + (i + 1).
			libraryCards[i] = _library.transform.FindChild("Card " + (i + 1)).GetComponent<Card>();
			recyclerCards[i] = _recycler.transform.FindChild("Card " + (i + 1)).GetComponent<Card>();
		}

		// The drop boxes and the drag card stay hidden until a drag starts.
		_libraryDropBox.SetActive(false);
		_recyclerDropBox.SetActive(false);
		_dragCard.gameObject.SetActive(false);
	}

	void Start() {
        // ForceRefresh draws both panels without sound, and input stays paused until the camera
        // fade-in callback clears pause.
        ForceRefresh();
		pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(() =>
        {
			pause = false;
        });
	}

	/// <summary>
	/// Sums the recycler's value: 1 per common copy, 2 per uncommon and 3 per rare, with any other
	/// rarity falling to the default and counting as 1.
	/// </summary>
	int CountValue() {
		int value = 0;
		foreach(Library.Entry card in recycler) {
			switch(_cardData.cards[card.ID].rarity) {
			case CardData.CardRarity.common:
			default:
				value += 1 * card.Amount;
				break;
			case CardData.CardRarity.uncommon:
				value += 2 * card.Amount;
				break;
			case CardData.CardRarity.rare:
				value += 3 * card.Amount;
				break;
			}
		}
		return value;
	}

	/// <summary>
	/// Total copies across all library entries.
	/// </summary>
	int CountLibrary() {
		int value = 0;
		foreach(Library.Entry card in library) {
			value += card.Amount;
		}
		return value;
	}

	/// <summary>
	/// Redraws one panel: sorts its list when a sort label is given and advances the scroll from
	/// the slider. Only when the rounded step changed does it fill the nine slots and update the
	/// recycle counter. Both panels share the counter, so the second call in Refresh sets the same
	/// text.
	/// </summary>
	void _Refresh(Transform buttonTransform, Card[] cardObjects, List<Library.Entry> cards, ref float curStep, ref int prevStep, MeshText sortModeText, SortModes sortMode)
	{
		// Sorting on every call keeps the order right after moves add or change entries; each mode
		// sorts descending and breaks ties by card name.
		if(sortModeText != null) {
			switch(sortMode) {
			case SortModes.Duplicates:
			default:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int rtn = b.Amount - a.Amount;
					if(rtn == 0) {
						return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					}
					return rtn;
				});
				sortModeText.Text = Fetcher.Text["Misc_Duplicates"];
				break;
			case SortModes.Rarity:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int rtn = (int)_cardData.cards[b.ID].rarity - (int)_cardData.cards[a.ID].rarity;
					if(rtn == 0) {
						return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					}
					return rtn;
				});
				sortModeText.Text = Fetcher.Text["Misc_Rarity"];
				break;
			case SortModes.Arrows:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					// Arrows mode compares arrow count first, then SortVal, then name.
					int rtn = _cardData.cards[b.ID].arrowSet.Count() - _cardData.cards[a.ID].arrowSet.Count();
					if(rtn == 0) {
						rtn = _cardData.cards[b.ID].arrowSet.SortVal() - _cardData.cards[a.ID].arrowSet.SortVal();
					}
					if(rtn == 0) {
						return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					}
					return rtn;
				});
				sortModeText.Text = Fetcher.Text["Misc_Arrows"];
				break;
			case SortModes.Icons:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int rtn = _cardData.cards[b.ID].TypeVal - _cardData.cards[a.ID].TypeVal;
					if(rtn == 0) {
						return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					}
					return rtn;
				});
				sortModeText.Text = Fetcher.Text["Misc_Icons"];
				break;
			}
		}

		float val = Button(buttonTransform);
		// Rows are rounded up: 10 cards make 4 rows, and with three rows visible the step ranges
		// from 0 to 1.
		int numLines = cards.Count / 3;
		if(cards.Count % 3 > 0) numLines++;
		int maxStep = Math.Max(0, numLines - 3);

		// The slider at rest gives 0.5 and adds nothing; at val 1 with _scrollSpeed 15 and a 0.02
		// s frame it adds (1 - 0.5) * 0.02 * 15 = 0.15 step.
		curStep += (val - 0.5f) * Time.deltaTime * _scrollSpeed;
		curStep = Mathf.Clamp(curStep, 0f, maxStep);
		int step = Mathf.RoundToInt(curStep);

		// Because redraws are skipped when the rounded step is unchanged, ForceRefresh sets the
		// previous step to -1 after any list change; this return also skips the counter update
		// below.
		if(step == prevStep)
			return;

		if( !skipSound ) {
			Sounds.Play("Gameplay_Enemy_Card_Turns_Shown_To_Player", 0.5f, 0f, true);
		}

		for( int i = 0; i < 9; i++ ) {
			// For example, step 1 shows list entries 3 to 11.
			int index = step * 3 + i;
			if(index < cards.Count) {
				cardObjects[i].gameObject.SetActive(true);
				cardObjects[i].SetCard(cardObjects[i].cardID = cards[index].ID);
				cardObjects[i].transform.FindChild("Multiples").GetComponent<MeshText>().Text = "x" + cards[index].Amount;
				// Entries at zero copies stay in the library list and get material 1; other frames
				// skip index 1, so rarity value 0 uses material 0, value 1 uses 2, and so on.
				if(cards[index].Amount == 0) {
					cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[1];
				} else {
					int mat = (int)_cardData.cards[cards[index].ID].rarity;
					if(mat > 0)
						mat++;
					cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[mat];
				}
			}
			else {
				cardObjects[i].gameObject.SetActive(false);
			}
		}

		prevStep = step;

		// The counter turns red below the threshold, and the recycle button shows only at or above
		// it.
		int recycleWith = CountValue();
		_cardNumber.Text = string.Format("{0}/{1}",recycleWith,valueToRecycle);
		_cardNumber.GetComponentInChildren<MeshRenderer>().material.color = recycleWith < valueToRecycle ? Color.red : Color.white;

		_recycleButton.SetActive(recycleWith >= valueToRecycle);
	}

	/// <summary>
	/// Draws the library panel first, then the recycler; recyclerSortMode is not changed anywhere
	/// here, so the recycler keeps its default Rarity order.
	/// </summary>
	void Refresh() {
		_Refresh(_libraryButton, libraryCards, library, ref currentLibraryStep, ref previousLibraryStep, _librarySortMode, librarySortMode);
		_Refresh(_recyclerButton, recyclerCards, recycler, ref currentRecyclerStep, ref previousRecyclerStep, _recyclerSortMode, recyclerSortMode);
	}

	/// <summary>
	/// Forces both panels to redraw and the counter to update even when the scroll step did not
	/// change, without the scroll sound.
	/// </summary>
	void ForceRefresh() {
		skipSound = true;
		previousRecyclerStep = -1;
		previousLibraryStep = -1;
		Refresh();
		skipSound = false;
	}

	/// <summary>
	/// Linear search by card ID; Get returns the matching entry itself, so changing its Amount
	/// changes the list. It returns null when the ID is absent, which callers that use .Amount
	/// directly must rule out.
	/// </summary>
	bool Contains(List<Library.Entry> collection, int cardID) {
		foreach(Library.Entry card in collection)
			if (cardID == card.ID)
				return true;
		return false;
	}
	Library.Entry Get(List<Library.Entry> collection, int cardID) {
		foreach(Library.Entry card in collection)
			if (cardID == card.ID)
				return card;
		return null;
	}

	/// <summary>
	/// Moves the drag card to the mouse's world x and y but keeps its z depth.
	/// </summary>
	void SnapDragCard() {
		Vector3 newCardPos = _dragCard.transform.position;
		Vector3 origin = Camera.main.ScreenPointToRay(Input.mousePosition).origin;
		newCardPos = new Vector3(origin.x, origin.y, newCardPos.z);
		_dragCard.transform.position = newCardPos;
	}

	/// <summary>
	/// Undoes a pick-up by putting the copy back in the list it came from. A library entry is never
	/// removed at zero, so Get finds it, while a recycler entry may have been removed and is added
	/// again.
	/// </summary>
	void ReturnCard() {
		if(draggingLibraryCard) {
			Get(library,_dragCard.cardID).Amount++;
		} else {
			if(!Contains(recycler, _dragCard.cardID)) {
				recycler.Add(new Library.Entry(_dragCard.cardID, 1));
			} else {
				Get(recycler, _dragCard.cardID).Amount++;
			}
		}
	}
	/// <summary>
	/// pause blocks a second recycle during the delay and fade.
	/// </summary>
	void Recycle() {
		if(pause) {
			Debug.Log("trying to recycle when already recycling.");
			return;
		}
		pause = true;
		Sounds.Play("Recycler_Recycle_Cards", 1f, 0f, true);
		_particleEffect.gameObject.SetActive(true);

		// Clearing the recycler before Transfer is what spends the cards, because Transfer merges
		// whatever is left in the recycler back into the library.
		recycler.Clear();
		BoosterController.Mode = BoosterController.EMode.Gift;
		// Random.Range with ints excludes the upper bound, so each of the nine rewards can be
		// picked.
		BoosterController.BoosterReward = rewards[UnityEngine.Random.Range(0, rewards.Length)];
		BoosterController.ReturnScene = Application.loadedLevelName;
		StartCoroutine(Transfer("Booster", 1.8f)); // Delay is same as particle effect
	}

	/// <summary>
	/// Ctrl-click move of one copy between the panels without dragging. From the library it adds
	/// only while the recycler is below the threshold, so one move can overshoot: at 19, adding a
	/// rare gives 22. Back from the recycler, the entry is decremented or removed at its last copy,
	/// and the library entry, kept even at zero, is incremented.
	/// </summary>
	void InstantTransfer(bool fromLibrary, int ci) {
	if(fromLibrary) {
		if(CountValue() < valueToRecycle) {
			if(!Contains(recycler, ci)) {
				Sounds.Play("Misc_Deck_Editor_Drop_Card", 1.0f, 0.0f, true);
				recycler.Add(new Library.Entry(ci, 1));
				// Scales the panel to 1.15 as a pulse, which Update shrinks back to 1.
				_recycler.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
			} else {
				Library.Entry card = Get(recycler,ci);
				card.Amount++;
				_recycler.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
			}
			Get(library,ci).Amount--;
			ForceRefresh();
		} else {
			Sounds.Play("Misc_Unaccepted_Action", 1.0f, 0.0f, true);
        }
	} else {
		Get(library,ci).Amount++;
		_library.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
        if (Get(recycler, ci).Amount > 1)
        {
            Get(recycler, ci).Amount--;
        }
        else
        {
            recycler.Remove(Get(recycler, ci));
        }
		ForceRefresh();
	}
	}

	/// <summary>
	/// Reads input once per frame in priority order: pause and the tutorial block everything,
	/// Escape leaves, and a zoomed card takes all clicks. After that, mouse down, held, up and the
	/// wheel are handled as exclusive cases.
	/// </summary>
	void Update() {
		if( pause )
			return;

		if(ScreenTutorial.IsActive) {
			return;
		}

		if( Input.GetKeyDown(KeyCode.Escape) ) {
			Sounds.Play("Misc_Menu_Back", 1.0f, 0.0f, true);
			// A card held mid-drag has already left its list, so it is returned before Transfer
			// merges the lists.
			if(draggingCard) ReturnCard();
			StartCoroutine(Transfer(ReturnScene));
			return;
		}

#region scale back card
		// Shrinks a 1.15 pulse back to 1 at _scaleSpeed per second; at the default of 1 that takes
		// 0.15 s.
		if( _recycler.transform.localScale.x != 1f ) {
			float val = _recycler.transform.localScale.x;
			val -= Time.deltaTime * _scaleSpeed;
			if( val < 1f )
				val = 1f;
			_recycler.transform.localScale = new Vector3(val, val, 1f);
		}
		
		if( _library.transform.localScale.x != 1f ) {
			float val = _library.transform.localScale.x;
			val -= Time.deltaTime * _scaleSpeed;
			if( val < 1f )
				val = 1f;
			_library.transform.localScale = new Vector3(val, val, 1f);
		}
#endregion
        // While a card is zoomed, only mouse release is handled. A release on "More Info" opens
        // the card details and keeps the zoom; any other release closes the zoom and shrinks the
        // drag card back to 0.8.
        if (lookingAtCard)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // mouse click
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject.name == "More Info")
                {
                    _cardInfo.gameObject.SetActive(true);
                    _moreInfoObject.SetActive(false);
                    _cardInfo.SetCard(_dragCard.cardID);
                    return;
                }
                _cardInfo.gameObject.SetActive(false);
                _moreInfoObject.SetActive(false);
                Sounds.Play("Gameplay_Card_Drawing", 1f, 0f, true);
                _dragCard.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                _dragCard.gameObject.SetActive(false);
                lookingAtCard = false;
                _fader.SetActive(false);
            }
            return;
        }

		if( Input.GetMouseButtonDown(0) ) {
			// mouse down
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100f)) {
				// Pressing a slider button starts scroll dragging; the held-mouse branch then
				// moves it and refreshes every frame.
				if(hit.collider.gameObject == _recyclerButton.gameObject || hit.collider.gameObject == _libraryButton.gameObject) {
					draggingButton = hit.collider.gameObject;
				} else if(hit.collider.gameObject.name.Contains("Card ")) {
					if(hit.collider.gameObject.transform.parent.gameObject.name == "Library") {
						int cardID = hit.collider.gameObject.GetComponent<Card>().cardID;
						// Library cards at zero copies cannot be picked up; releasing over them
						// zooms them instead, in the mouse-up branch.
						if (Get(library, cardID).Amount > 0) {
							Sounds.Play("Gameplay_Card_Picking", 1f, 0f, true);
							if(Input.GetKey(KeyCode.LeftControl)) {
								InstantTransfer(true, cardID);
							} else {
								draggingCard = true;
								draggingLibraryCard = true;
								dragStart = Time.realtimeSinceStartup;
								SnapDragCard();
								dragStartPos = _dragCard.transform.localPosition;
								_dragCard.gameObject.SetActive(true);
								_dragCard.SetCard(_dragCard.cardID = cardID);
								// The copy leaves the library at pick-up so the panel shows what
								// remains; the drop or ReturnCard decides where it ends up. Only
								// the recycler drop box is enabled as the target.
								Get(library,cardID).Amount--;
								ForceRefresh();
								_recyclerDropBox.SetActive(true);
							}
						}
					} else if(hit.collider.gameObject.transform.parent.gameObject.name == "Recycler") {
						Sounds.Play("Gameplay_Card_Picking", 1f, 0f, true);
						int cardID = hit.collider.gameObject.GetComponent<Card>().cardID;
						if(Input.GetKey(KeyCode.LeftControl)) {
							InstantTransfer(false, cardID);
						} else {
							draggingCard = true;
							draggingLibraryCard = false;
							dragStart = Time.realtimeSinceStartup;
							SnapDragCard();
							dragStartPos = _dragCard.transform.localPosition;
							_dragCard.gameObject.SetActive(true);
							_dragCard.SetCard(_dragCard.cardID = cardID);
							// At its last copy the recycler entry is removed, so its slot
							// disappears while the card is dragged.
							if(Get(recycler, cardID).Amount > 1) {
								Get(recycler, cardID).Amount--;
							} else {
								recycler.Remove(Get(recycler, cardID));
							}
							ForceRefresh();
							_libraryDropBox.SetActive(true);
						}
					}
				} else if(hit.collider.gameObject.name == "Library Sort Mode") {
                    // Pre-increment changes the field itself, and reaching _NUM wraps it to
                    // Rarity, so the button cycles through four modes.
                    SortModes sortMode = ++librarySortMode;
					if(sortMode == SortModes._NUM) {
						librarySortMode = SortModes.Rarity;
					}
					ForceRefresh();
				} else if(hit.collider.gameObject.name == "Map") {
					Bounce.BounceThis(hit.collider.gameObject);
					// StartCoroutine runs Transfer up to its first yield at once, so
					// Library.Replace has already run when Services.Save is called.
					StartCoroutine(Transfer(ReturnScene));
                    Services.Save();
				} else if(hit.collider.gameObject.name == "Recycle") {
					Bounce.BounceThis(hit.collider.gameObject);
                    Recycle();
				}
			}
		} else if( Input.GetMouseButton(0) ) {
			// mouse drag
			if( draggingButton != null ) {
				// dragging a button
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// The button follows the cursor's world y and is then clamped in local space to
				// -5..5, the range that Button maps to 0..1.
				Vector3 pos = draggingButton.transform.position;
				pos.y = ray.origin.y;
				draggingButton.transform.position = pos;
				pos = draggingButton.transform.localPosition;
				pos.y = Mathf.Clamp(pos.y, -5, 5);
				draggingButton.transform.localPosition = pos;
				Refresh();
			} else if(draggingCard) {
				// dragging a card
				SnapDragCard();
			}
		} else if(Input.GetMouseButtonUp(0)) {
			// mouse up
			if(draggingButton != null) {
				// dragging a button
				Vector3 pos = draggingButton.transform.localPosition;
				// Releasing snaps the slider back to y 0, which gives 0.5 and stops scrolling.
				pos.y = 0;
				draggingButton.transform.localPosition = pos;
				draggingButton = null;
			} else if(draggingCard) {
				// dragging a card
				bool zoomed = false;
				// A release within TapTime and TapDistance of the press counts as a tap: the held
				// copy is returned to its list, and the drag card is reused, enlarged, as the zoom
				// view.
				if(Time.realtimeSinceStartup - dragStart < Variables.Input.TapTime) {
					if((dragStartPos - _dragCard.transform.localPosition).magnitude < Variables.Input.TapDistance) {
						//zoom
						_fader.SetActive(true);
						_moreInfoObject.SetActive(true);
						lookingAtCard = true;
						_dragCard.transform.localScale = new Vector3(_zoomCardScale, _zoomCardScale, 1f);
						_dragCard.transform.localPosition = new Vector3(_zoomCardPosition.x, _zoomCardPosition.y, _dragCard.transform.localPosition.z);
                        ReturnCard();
						zoomed = true;
					}
				}

				if(!zoomed) {
					// actually dragging. see where it dropped
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit, 100f)) {
						// Any Drop Area hit counts as a drop on the opposite panel, since only
						// that panel's drop box was enabled at pick-up; a library-to-recycler drop
						// checks the threshold again before adding.
						if(hit.collider.gameObject.name == "Drop Area") {
							if(draggingLibraryCard) {
								if(CountValue() < valueToRecycle) {
									if(!Contains(recycler, _dragCard.cardID)) {
										Sounds.Play("Misc_Deck_Editor_Drop_Card", 1.0f, 0.0f, true);
										recycler.Add(new Library.Entry(_dragCard.cardID, 1));
										_recycler.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
									} else {
										Library.Entry card = Get(recycler,_dragCard.cardID);
										card.Amount++;
										_recycler.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
									}
								} else {
									Sounds.Play("Misc_Unaccepted_Action", 1.0f, 0.0f, true);
									ReturnCard();
								}
							} else {
								// A recycler card dropped on the library always goes back, because
								// its library entry is kept even at zero copies.
								Get(library,_dragCard.cardID).Amount++;
								_library.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
							}
						} else {
							// A miss, or a hit on another target, returns the card to where it
							// came from.
							ReturnCard();
						}
					} else {
						ReturnCard();
					}
					_dragCard.gameObject.SetActive(false);
				}
				_recyclerDropBox.SetActive(false);
				_libraryDropBox.SetActive(false);
				draggingCard = false;
				// Redraws after any card release so the counts and the counter match the lists.
				ForceRefresh();
			} else {
				// not dragging a card. Did they want more info?
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, 100f)) {
					// Reached on a release without a drag, such as over a library card at zero
					// copies, which is then zoomed for viewing; Ctrl is excluded because a
					// Ctrl-click already moved a copy on press.
					if(hit.collider.gameObject.transform.parent.gameObject.name == "Library") {
						Card card = hit.collider.gameObject.GetComponent<Card>();
						if(card != null && !Input.GetKey(KeyCode.LeftControl)) {
							int ci = card.cardID;
							//zoom
							_fader.SetActive(true);
							_moreInfoObject.SetActive(true);
							draggingCard = false;
							lookingAtCard = true;
							_dragCard.gameObject.SetActive(true);
							_dragCard.SetCard(_dragCard.cardID = ci);
							_dragCard.transform.localScale = new Vector3(_zoomCardScale, _zoomCardScale, 1f);
							_dragCard.transform.localPosition = new Vector3(_zoomCardPosition.x, _zoomCardPosition.y, _dragCard.transform.localPosition.z);
						}
					} else if(hit.collider.gameObject.name == "Up") {
						if(hit.collider.transform.parent.gameObject.name == "Library Slider") {
							// The Up and Down arrows move one step, and _Refresh clamps the result
							// into range.
							currentLibraryStep--;
						} else {
							currentRecyclerStep--;
						}
						Refresh();
					} else if(hit.collider.gameObject.name == "Down") {
						if(hit.collider.transform.parent.gameObject.name == "Library Slider") {
							currentLibraryStep++;
						} else {
							currentRecyclerStep++;
						}
						Refresh();
					}
				}
			}
		} else if(Input.GetAxis( "Mouse ScrollWheel" ) > 0f) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The wheel scrolls only over a Scroll Area on layer 8 (mask 1 << 8); wheel up moves
			// toward the first row.
			if( Physics.Raycast(ray, out hit, 100, (1 << 8)) && hit.collider.gameObject.name == "Scroll Area" ) {
				if(hit.collider.transform.parent.gameObject.name == "Library") {
					currentLibraryStep--;
					Refresh();
				} else {
					currentRecyclerStep--;
					Refresh();
				}
			}
		} else if(Input.GetAxis( "Mouse ScrollWheel" ) < 0f) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if( Physics.Raycast(ray, out hit, 100, (1 << 8)) && hit.collider.gameObject.name == "Scroll Area" ) {
				if(hit.collider.transform.parent.gameObject.name == "Library") {
					currentLibraryStep++;
					Refresh();
				} else {
					currentRecyclerStep++;
					Refresh();
				}
			}
		}
	}

	/// <summary>
	/// Closes the screen: puts everything held aside back into the copy and writes it with
	/// Library.Replace. It then waits delay seconds, fades out and loads location. pause stays set,
	/// so no input is taken in the meantime.
	/// </summary>
	IEnumerator Transfer(string location, float delay = 0) {
		pause = true;
		
		// Cards still in the recycler are merged back by ID; after Recycle this list is empty.
		foreach(Library.Entry card in recycler) {
			bool foundCard = false;
			foreach(Library.Entry card2 in library) {
				if(card2.ID == card.ID) {
					card2.Amount += card.Amount;
					foundCard = true;
					break;
				}
			}
			if(!foundCard) {
				library.Add(new Library.Entry(card.ID, card.Amount));
			}
		}
        // Held-back deck, legendary and beta cards are merged back so the stored collection keeps
        // them.
        foreach (Library.Entry card in removedCards)
        {
            bool foundCard = false;
            foreach (Library.Entry card2 in library)
            {
                if (card2.ID == card.ID)
                {
                    card2.Amount += card.Amount;
                    foundCard = true;
                    break;
                }
            }
            if (!foundCard)
            {
                library.Add(new Library.Entry(card.ID, card.Amount));
            }
        }
		Library.Replace(library);

        // Counts the delay by summing frame times; a delay of 0 skips the wait.
        for (float t = 0.0f; t < delay; t += Time.deltaTime)
            yield return null;

        bool isFading = true;

        // The fade-out callback clears isFading, and the level loads only after that.
        Camera.main.GetComponent<CameraFader>().FadeOut(() =>
        {
            isFading = false;
        });

        while (isFading)
            yield return null;

        Services.LoadLevel(location);
	}
}
