/*
 * A card shop screen with two grids of nine card slots, three per row: one for the player's
 * library and one for the shop's stock. Each grid is sorted by its own selectable mode and
 * scrolled with a slider button, the wheel or up/down arrows. Update turns mouse input into
 * actions. Pressing a shop card lifts one copy out of the shop list. Releasing it over the drop
 * area buys it if gold allows; otherwise ReturnCard puts it back, and a quick tap zooms it
 * instead. Leaving writes the library back through Library.Replace and waits for a fade before
 * loading the previous scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CardShopController : MonoBehaviour {

	/// <summary>
	/// _NUM is a count marker, not a real mode; the sort-mode buttons wrap to Value when an
	/// increment reaches it.
	/// </summary>
	enum SortModes{
		Value = 0,
		Rarity, Arrows,
		Duplicates,
		Icons,
		_NUM
	}

	[SerializeField] CardData _cardData;

		[SerializeField] GameObject _library;
		[SerializeField] GameObject _shop;

	[SerializeField] Transform _libraryButton;
	[SerializeField] Transform _shopButton;

	[SerializeField] GameObject _libraryDropBox;
	[SerializeField] GameObject _shopDropBox;

	[SerializeField] float _scaleSpeed = 1f;
	[SerializeField] float _zoomCardScale = 3.2f;
	[SerializeField] Vector2 _zoomCardPosition = Vector3.zero;

	[SerializeField] Card _dragCard;

	[SerializeField] GameObject _fader;
	[SerializeField] float _scrollSpeed = 15f;
	[SerializeField] MeshText _librarySortMode;
	[SerializeField] MeshText _shopSortMode;

	[SerializeField] Gold _goldAmount;
	[SerializeField] Notification _notification;
	[SerializeField] CardInfo _cardInfo;
	[SerializeField] GameObject _moreInfoObject;

	/// <summary>
	/// Filled in Awake from children named "Card 1" to "Card 9"; slot i shows list entry step*3+i,
	/// so the grid is three rows of three.
	/// </summary>
	Card[] libraryCards = new Card[9];
	Card[] shopCards = new Card[9];

	GameObject draggingButton;
	bool draggingCard;
	float dragStart;
	Vector3 dragStartPos;
	bool pause;


	List<Library.Entry> library;
	List<Library.Entry> shop;
	/// <summary>
	/// The float steps collect fractional scrolling from the slider, while the int steps hold the
	/// row last drawn; setting an int step to -1 forces the next redraw.
	/// </summary>
	int previousLibraryStep;
	float currentLibraryStep;
	int previousShopStep;
	float currentShopStep;

	bool lookingAtCard;

	SortModes librarySortMode;
	SortModes shopSortMode;

	/// <summary>
	/// Maps the button's local y to a 0..1 scroll value as |y-5|/10: y=5 gives 0, the rest position
	/// y=0 gives 0.5, and y=-5 gives 1.
	/// </summary>
	float Button(Transform buttonTransform){
		return Mathf.Clamp(Mathf.Abs(buttonTransform.localPosition.y - 5f) / 10f, 0f,1f);
	}
	/// <summary>
	/// Inverse-style setter: val 0 places the button at y=6.5 and val 1 at y=-6.5, clamped to that
	/// range.
	/// </summary>
	void Button(Transform buttonTransform, float val){
		Vector3 pos = buttonTransform.localPosition;
		pos.y = Mathf.Clamp(6.5f - 13f*val, -6.5f, 6.5f);
		buttonTransform.localPosition = pos;
	}
	void Awake(){
		// The working library list comes from Library.Copy() and goes back through Library.Replace
		// after each purchase and when leaving the screen.
		library = Library.Copy();
		shop = new List<Library.Entry>();
		for(int i=0;i<9;i++){
			libraryCards[i] = _library.transform.FindChild("Card "+(i+1).ToString()).GetComponent<Card>();
			shopCards[i] = _shop.transform.FindChild("Card "+(i+1).ToString()).GetComponent<Card>();
		}
		_libraryDropBox.SetActive(false);
		_shopDropBox.SetActive(false);
		_dragCard.gameObject.SetActive(false);
		// Load builds the shop from the library list, so it must run after that list is assigned.
		Load();
	}

	void Start(){
		ForceRefresh();
		pause = true;
		// Input is ignored until the camera fade-in callback clears pause.
		Camera.main.GetComponent<CameraFader>().FadeIn(delegate() {
			pause = false;
		});
	}
	bool skipSound;

	void _Refresh(Transform buttonTransform, Card[] cardObjects, List<Library.Entry> cards, ref float curStep, ref int prevStep, MeshText sortModeText, SortModes sortMode){
		switch(sortMode){
			case SortModes.Value:
			default:
				// Sorting runs on every call, even when no redraw follows. Value sorts cheapest
				// first; every other mode puts the largest key first. Name breaks ties in all
				// modes.
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int cmp = _cardData.cards[a.ID].value - _cardData.cards[b.ID].value;
					if(cmp == 0) return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					return cmp;
				});
				sortModeText.Text = Fetcher.Text["Misc_Value"];
				break;
			case SortModes.Duplicates:
				// Most copies first.
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int cmp = b.Amount - a.Amount;
					if(cmp == 0) return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					return cmp;
				});

				sortModeText.Text = Fetcher.Text["Misc_Duplicates"];
				break;
			case SortModes.Rarity:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int cmp = (int)_cardData.cards[b.ID].rarity - (int)_cardData.cards[a.ID].rarity;
					if(cmp == 0) return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					return cmp;
				});
				sortModeText.Text = Fetcher.Text["Misc_Rarity"];
				break;
			case SortModes.Arrows:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					// More arrows first, then SortVal, then name.
					int cmp = _cardData.cards[b.ID].arrowSet.Count() - _cardData.cards[a.ID].arrowSet.Count();
					if(cmp == 0) cmp = _cardData.cards[b.ID].arrowSet.SortVal() - _cardData.cards[a.ID].arrowSet.SortVal();
					if(cmp == 0) return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					return cmp;
				});
				sortModeText.Text = Fetcher.Text["Misc_Arrows"];
				break;
			case SortModes.Icons:
				cards.Sort(delegate(Library.Entry a, Library.Entry b) {
					int cmp = _cardData.cards[b.ID].TypeVal - _cardData.cards[a.ID].TypeVal;
					if(cmp == 0) return _cardData.cards[a.ID].name.CompareTo(_cardData.cards[b.ID].name);
					return cmp;
				});
				sortModeText.Text = Fetcher.Text["Misc_Icons"];
				break;
		}




		// At rest the button reads 0.5, so the scroll term below is zero; pulling it toward y=-5
		// scrolls down, and toward y=5 scrolls up.
		float buttonVal = Button(buttonTransform);


		// Rows rounded up: 10 cards give 4 rows, so maxStep is 1 and the last row can be brought
		// into the three visible ones.
		int numLines = cards.Count / 3;
		if(cards.Count % 3 > 0) numLines ++;


		int maxStep = Math.Max(0, numLines - 3);


		// Example: button held at y=-5 gives buttonVal 1, adding 0.5*15 = 7.5 rows per second at
		// the default _scrollSpeed.
		curStep += (buttonVal - 0.5f) * Time.deltaTime * _scrollSpeed;
		curStep = Mathf.Clamp(curStep, 0f, maxStep);
		int step = Mathf.RoundToInt(curStep);




		// Slots are rewritten only when the rounded row changes, which also limits the scroll
		// sound to one play per row.
		if(step == prevStep) return;
		if(!skipSound) Sounds.Play("Gameplay_Enemy_Card_Turns_Shown_To_Player", 0.5f, soundManager: true);
		for(int i=0;i<9;i++){
			int index = step*3 + i;
			if(index < cards.Count){
				cardObjects[i].gameObject.SetActive(true); 
				cardObjects[i].SetCard(cardObjects[i].cardID = cards[index].ID);
				// Reference comparison picks the label: library slots show copy counts, shop slots
				// show price in gold.
				if(cards == library) cardObjects[i].transform.FindChild("Multiples").GetComponent<MeshText>().Text = "x" + cards[index].Amount.ToString();
				else cardObjects[i].transform.FindChild("Multiples").GetComponent<MeshText>().Text = _cardData.cards[cards[index].ID].value.ToString() + "g";
				// Material 1 marks an entry with zero copies. For other entries rarity 0 uses
				// material 0 and higher rarities are shifted up by one to skip index 1, e.g.
				// rarity 1 uses material 2.
				if(cards[index].Amount == 0) cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[1];
				else {
					int v = (int)_cardData.cards[cards[index].ID].rarity;
					if(v > 0) v ++;
					cardObjects[i].cardFrame.renderer.material = cardObjects[i].cardMaterial[v];
				}
			}else cardObjects[i].gameObject.SetActive(false); 
		}
		prevStep = step;
	}
	void Refresh(){
		// Gold is redrawn on every refresh, so a purchase shows as soon as ForceRefresh runs.
		_goldAmount.Set(Profile.Variables["Gold"]);
		_Refresh(_libraryButton, libraryCards, library, ref currentLibraryStep, ref previousLibraryStep, _librarySortMode, librarySortMode);
		_Refresh(_shopButton, shopCards, shop, ref currentShopStep, ref previousShopStep, _shopSortMode, shopSortMode);
	}
	/// <summary>
	/// Resetting both previous steps to -1 makes both grids redraw, and skipSound keeps that redraw
	/// silent.
	/// </summary>
	void ForceRefresh(){
		skipSound = true;
		previousShopStep = -1;
		previousLibraryStep = -1;
		Refresh();
		skipSound = false;
	}
	/// <summary>
	/// Linear search by ID; Get returns the first match or null when the ID is absent.
	/// </summary>
	bool Contains(List<Library.Entry> collection, int cardID){
		foreach(Library.Entry entry in collection) if(cardID == entry.ID) return true;
		return false;
	}
	Library.Entry Get(List<Library.Entry> collection, int cardID){
		foreach(Library.Entry entry in collection) if(cardID == entry.ID) return entry;
		return null;
	}
	/// <summary>
	/// Moves the held card to the mouse ray's x and y while keeping its own z.
	/// </summary>
	void SnapDragCard(){
		Vector3 pos = _dragCard.transform.position;
		Vector3 mousePos = Camera.main.ScreenPointToRay(Input.mousePosition).origin;
		pos = new Vector3(mousePos.x, mousePos.y, pos.z);
		_dragCard.transform.position = pos;
	}
	/// <summary>
	/// Puts the held copy back into the shop, recreating the entry if picking it up removed the
	/// last copy.
	/// </summary>
	void ReturnCard(){
		if(!Contains(shop, _dragCard.cardID))
			shop.Add(new Library.Entry(_dragCard.cardID, 1));
		else
			Get(shop, _dragCard.cardID).Amount ++;
	}
	/// <summary>
	/// The shop stocks each common or uncommon card found in the library once, with 999 copies;
	/// cards of other rarities are not sold. Contains keeps repeated IDs from adding a second
	/// entry.
	/// </summary>
	void Load(){
		for(int i=0;i<library.Count;i++){
			switch(_cardData.cards[library[i].ID].rarity){
				case CardData.CardRarity.common: case CardData.CardRarity.uncommon:
					if(!Contains(shop, library[i].ID))
						shop.Add(new Library.Entry(library[i].ID, 999));
				break;
			}
		}
	}
	void ReplaceLibrary(){
		Library.Replace(library);
	}
	/// <summary>
	/// Only one input branch runs per frame. The zoomed view takes priority, then press, hold,
	/// release, right-click and wheel, in that order.
	/// </summary>
	void Update(){
		if(pause) return;
		if(ScreenTutorial.IsActive) return;
		if(Input.GetKeyDown(KeyCode.Escape)){
			Sounds.Play("Misc_Menu_Back", soundManager: true);
			ReplaceLibrary();
			StartCoroutine(Transfer(Services.PreviousScene));
			return;
		}

		// Eases a panel back to scale 1 after a purchase sets the library to 1.15, at _scaleSpeed
		// units per second.
		if(_shop.transform.localScale.x != 1f){
			float shopScale = Mathf.Max(_shop.transform.localScale.x - Time.deltaTime * _scaleSpeed, 1f);
			_shop.transform.localScale = new Vector3(shopScale, shopScale, 1f);
		}
		if(_library.transform.localScale.x != 1f){
			float libraryScale = Mathf.Max(_library.transform.localScale.x - Time.deltaTime * _scaleSpeed, 1f);
			_library.transform.localScale = new Vector3(libraryScale, libraryScale, 1f);
		}

		// While zoomed, releasing over "More Info" opens the info panel and keeps the zoom; any
		// other release closes it and restores the card to scale 0.8.
		if(lookingAtCard){
			if(Input.GetMouseButtonUp(0)){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, 100f)){
					if(hit.collider.gameObject.name == "More Info"){
						_cardInfo.gameObject.SetActive(true);
						_moreInfoObject.SetActive(false);
						_cardInfo.SetCard(_dragCard.cardID);
						return;
					}
				}
				_cardInfo.gameObject.SetActive(false);
				_moreInfoObject.SetActive(false);
				Sounds.Play("Gameplay_Card_Drawing", 1f, soundManager: true);
				_dragCard.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				_dragCard.gameObject.SetActive(false);
				lookingAtCard = false;
				_fader.SetActive(false);
			}
		}
		else if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100f)){
				if(hit.collider.gameObject == _shopButton.gameObject || hit.collider.gameObject == _libraryButton.gameObject){
					draggingButton = hit.collider.gameObject;
				}else if(hit.collider.gameObject.name.Contains("Card ")){
					Sounds.Play("Gameplay_Card_Picking", 1f, soundManager: true);
					// Only shop cards start a drag on press. Library cards are handled on release,
					// where they zoom without being moved.
					if(hit.collider.gameObject.transform.parent.gameObject.name == "Shop"){
						int id = hit.collider.gameObject.GetComponent<Card>().cardID;
						draggingCard = true;
						dragStart = Time.realtimeSinceStartup;
						SnapDragCard();
						dragStartPos = _dragCard.transform.localPosition;
						_dragCard.gameObject.SetActive(true);
						_dragCard.SetCard(_dragCard.cardID = id);
						// One copy is removed while the card is held. Every release path either
						// buys it or calls ReturnCard, so the shop count comes back unless the
						// card was bought.
						if(Get(shop, id).Amount > 1)
							Get(shop, id).Amount --;
						else
							shop.Remove(Get(shop, id));
						ForceRefresh();
						_libraryDropBox.SetActive(true);
					}
				}else{
					if(hit.collider.gameObject.name == "Library Sort Mode"){
						// Library cycles through all five modes, wrapping at _NUM.
						SortModes mode = ++librarySortMode;
						if(mode == SortModes._NUM) librarySortMode = SortModes.Value;
						ForceRefresh();
					}else if(hit.collider.gameObject.name == "Shop Sort Mode"){
						SortModes mode = ++shopSortMode;
						if(mode == SortModes._NUM) shopSortMode = SortModes.Value;
						else if(shopSortMode == SortModes.Duplicates) shopSortMode = SortModes.Value;
						ForceRefresh();
					}else if(hit.collider.gameObject.name == "Back"){
						Sounds.Play("Misc_Menu_Back", soundManager: true);
						Bounce.BounceThis(hit.collider.gameObject);
						ReplaceLibrary();
						StartCoroutine(Transfer(Services.PreviousScene));
						return;
					}
				}
			}
		}
		else if(Input.GetMouseButton(0)){
			// The world y follows the mouse, then local y is clamped to ±5 so Button reads a value
			// between 0 and 1.
			if(draggingButton != null){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Vector3 pos = draggingButton.transform.position;
				pos.y = ray.origin.y;
				draggingButton.transform.position = pos;
				pos = draggingButton.transform.localPosition;
				pos.y = Mathf.Clamp(pos.y, -5f, 5f);
				draggingButton.transform.localPosition = pos;
				Refresh();
			}
			else if(draggingCard){
				SnapDragCard();
			}
		}
		else if(Input.GetMouseButtonUp(0)){
			// Releasing returns the slider to y=0, which reads 0.5 and stops scrolling.
			if(draggingButton != null){
				Vector3 pos = draggingButton.transform.localPosition;
				pos.y = 0;
				draggingButton.transform.localPosition = pos;
				draggingButton = null;
			}
			else if(draggingCard){
				bool zoomed = false;
				// A release counts as a tap when both the time held is under TapTime and the
				// movement is under TapDistance. A tap zooms the card instead of dropping it, and
				// the copy goes straight back to the shop because zooming buys nothing.
				if(Time.realtimeSinceStartup - dragStart < Variables.Input.TapTime){
					if((dragStartPos - _dragCard.transform.localPosition).magnitude < Variables.Input.TapDistance){
						_fader.SetActive(true);
						lookingAtCard = true;
						_moreInfoObject.SetActive(true);
						_dragCard.transform.localScale = new Vector3(_zoomCardScale, _zoomCardScale, 1f);
						_dragCard.transform.localPosition = new Vector3(_zoomCardPosition.x, _zoomCardPosition.y, _dragCard.transform.localPosition.z);
						ReturnCard();
						zoomed = true;
					}
				}
				if(!zoomed){
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit, 100f)){
						if(hit.collider.gameObject.name == "Drop Area"){
							// A purchase needs gold at least equal to the card's value. It deducts
							// the price, adds a copy to the library entry, bumps the library
							// panel's scale and writes the library back at once.
							if(Profile.Variables["Gold"] >= _cardData.cards[_dragCard.cardID].value){
								Sounds.Play("Shop_Buy_Card", 1f, soundManager: true);
								Profile.Variables["Gold"] -= _cardData.cards[_dragCard.cardID].value;
								Get(library, _dragCard.cardID).Amount ++;
								_library.transform.localScale = new Vector3(1.15f, 1.15f, 1f);
								ReplaceLibrary();
							}else{
								ReturnCard();
								_notification.Popup("Error_NoMoney");
							}
						}else{
							ReturnCard();
						}
					}else{
						ReturnCard();
					}

					_dragCard.gameObject.SetActive(false);
				}
				_shopDropBox.SetActive(false);
				_libraryDropBox.SetActive(false);
				draggingCard = false;
				// Redraws both grids so the shop and library counts reflect the buy or return.
				ForceRefresh();
			}
			else{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit, 100f)){
					if(hit.collider.gameObject.transform.parent.gameObject.name == "Library"){
						Card c = hit.collider.gameObject.GetComponent<Card>();
						if(c != null){
							int id = c.cardID;
							_fader.SetActive(true);
							draggingCard = false;
							lookingAtCard = true;
							_moreInfoObject.SetActive(true);
							_dragCard.gameObject.SetActive(true);
							_dragCard.SetCard(_dragCard.cardID = id);
							_dragCard.transform.localScale = new Vector3(_zoomCardScale, _zoomCardScale, 1f);
							_dragCard.transform.localPosition = new Vector3(_zoomCardPosition.x, _zoomCardPosition.y, _dragCard.transform.localPosition.z);
						}
					}
					else if(hit.collider.gameObject.name == "Up"){
						// Arrows move a whole row; _Refresh clamps the step into range.
						if(hit.collider.transform.parent.gameObject.name == "Library Slider")
							currentLibraryStep --;
						else currentShopStep --;
						Refresh();
					}
					else if(hit.collider.gameObject.name == "Down"){
						if(hit.collider.transform.parent.gameObject.name == "Library Slider")
							currentLibraryStep ++;
						else currentShopStep ++;
						Refresh();
					}
				}
			}
		}

		else if(Input.GetMouseButtonUp(1)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100f)){
				if(hit.collider.gameObject.name.Contains("Card ")){
					Card c = hit.collider.gameObject.GetComponent<Card>();
					List<Library.Entry> col = library;
					Card[] cardObjects = libraryCards;
					// Right-clicking a card finds the same card in the other panel: a click on a
					// library card searches the shop, anything else searches the library.
					if(hit.collider.transform.parent.gameObject.name == "Library") {
						col = shop;
						cardObjects = shopCards;
					}
					for(int i=0;i<col.Count;i++){
						if(col[i].ID == c.cardID){
							// Places the found row second from the top. For example, index 7 is on
							// row 2, giving step 1; a card on row 0 gives -1, which _Refresh
							// clamps to 0.
							int step = i / 3 - 1;
							if(col == library) currentLibraryStep = step;
							else currentShopStep = step;
							Refresh();


							// Plays the placement effect on the slot now showing that card and
							// destroys it after 0.5 seconds.
							foreach(Card p in cardObjects){
								if(c.cardID == p.cardID){
									Destroy(((ParticleSystem)Instantiate(p.placeFx, p.transform.position, Quaternion.identity)).gameObject, 0.5f);
									break;
								}
							}
							break;
						}
					}
				}
			}
		}

		else if(Input.GetAxis("Mouse ScrollWheel") > 0){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The wheel only scrolls over colliders on layer 8 named "Scroll Area"; wheel up moves
			// one row up.
			if(Physics.Raycast(ray, out hit, 100f, layerMask: 1<<8)){
				if(hit.collider.gameObject.name == "Scroll Area"){
					if(hit.collider.transform.parent.gameObject.name == "Library"){
						currentLibraryStep --;
						Refresh();
					}else{
						currentShopStep --;
						Refresh();
					}
				}
			}
		}
		else if(Input.GetAxis("Mouse ScrollWheel") < 0){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100f, layerMask: 1<<8)){
				if(hit.collider.gameObject.name == "Scroll Area"){
					if(hit.collider.transform.parent.gameObject.name == "Library"){
						currentLibraryStep ++;
						Refresh();
					}else{
						currentShopStep ++;
						Refresh();
					}
				}
			}
		}
	}

	/// <summary>
	/// Saves, blocks input, polls once per frame until the fade-out callback fires, then loads the
	/// given scene.
	/// </summary>
	IEnumerator Transfer(string location){
		Services.Save();
		pause = true;
		bool isFading = true;
		Camera.main.GetComponent<CameraFader>().FadeOut(delegate() {
			isFading = false;
		});
		while(isFading) yield return null;
		Services.LoadLevel(location);
	}
}
