/*
 * Runs a deck-building screen on every physics step. Clicking a large preview card adds a copy of
 * its card to player 0's hand, the side arrows step the preview through card IDs 0 to 54, and the
 * save and load buttons write the hand to deckwip.txt as a comma-separated ID list or rebuild it
 * from that file. After input, every Card under the cards object is recounted, its hand slot is
 * compacted, and tallies by arrow and type are shown. Each card then moves toward a target
 * position and scales toward a size set by its location and by its touch, focus and held flags.
 * Start must allocate randomTargets before FixedUpdate runs.
 */
using UnityEngine;

public class TempDeckSetup : MonoBehaviour {

	/// <summary>
	/// The preview card. Its cardID picks which card gets added, and its disabled flag blocks
	/// adding once that card's rarity copy limit is reached.
	/// </summary>
	public Card big;
	/// <summary>
	/// Prefab instantiated for each card that is added or loaded.
	/// </summary>
	public GameObject blankCard;

	/// <summary>
	/// Every Card component under this object counts as part of the deck being built and is
	/// recounted each step.
	/// </summary>
	public GameObject cards;

	public CardData cardDatabase;
	public Player[] player;

	public MeshText[] deckText;
	public GameObject[] handAnchor;
	public GameObject[] deckAnchor;
	public MeshText[] healthText;
	public GameObject[] target;

	/// <summary>
	/// Snapshot from cards.GetComponentsInChildren, refreshed in several places. The save button
	/// reads whichever snapshot was taken last.
	/// </summary>
	private Card[] cardList;

	public int wait;

	private bool hotseat;
	private bool allowInput;
	private bool reverseHands;

	private int playerTurn;
	private int playerShowHand;
	private int aiSlot;

	private int touchedSlot;

	private int turnState;
	private int stateTime;
	private int tempRandom;
	private int tempArrow;

	private Vector3 targetPos;
	private Vector3 mousePos;

	private bool sortDown;
	private bool allowMove1;
	private bool allowMove2;
	private bool allowTarget;
	private bool allowCard;
	private bool holdingCard;
	private bool waitForTarget;
	private bool combosDone;

	private float zSort;
	private float moveSpeed;

	private int h;
	private int countCards;
	private int lowestCardPos;
	private int hasCombo;
	private int connectResult;


	private Card lowestCard;
	private Card chosenHandCard;
	private Card moveCard;

	private bool focused;
	private bool mouseLock;
	private bool cardLock;
	private bool stateDone;

	private int mouseTime;
	private int focusTime;
	private int multiCombo;
	private int originalCombo;

	private Card[,] boardCard;
	private bool[,,] combo;
	private int[,] comboSize;
	private int[,,] comboType;

	private string tempText;
	private int prioLevel;
	private int chosenPrioLevel;
	private int chosenPrioTarget;
	
	private int targetCount;
	/// <summary>
	/// Reused each step as tally counters. Slots 0 to 7 count hand cards by arrow direction and
	/// slots 8 to 10 count attack, defend and heal types. Only 0 to 10 are filled or displayed.
	/// </summary>
	private int[] randomTargets;

	private int selectedTarget;
	private int selectedPlayer;
	private int selectedSlot;

	private int chosenAction;
	private int chosenComboType;
	private int chosenComboPower;
	private int chosenCombo;
	private int chosenSlot;

	private int savedActionPlayer;
	private int savedActionSource;
	private int savedActionOpponent;

	private int effectOpponent;
	private int effectTargetPlayer;
	private int effectTargetCard;
	private int effectTargetCardType;
	private int effectTargetX;
	
	// Use this for initialization
	void Start () 
	{	
		Utility.UnusedVar(touchedSlot);
		Utility.UnusedVar(stateTime);
		Utility.UnusedVar(holdingCard);
		Utility.UnusedVar(boardCard);
		Utility.UnusedVar(combo);
		Utility.UnusedVar(comboSize);
		Utility.UnusedVar(comboType);
		
		// Each board holds two players with nine slots each. combo adds a 9 by 9 flag grid per
		// player, and comboType adds three values per slot.
		boardCard = new Card[2, 9];
		combo = new bool[2, 9, 9];
		comboSize = new int[2, 9];
		comboType = new int[2, 9, 3];
		
		randomTargets = new int[20];
		
		player[0].deckMin = 0;
		turnState = 0;	
		hotseat = true;
	}
	
	// FixedUpdate is called on physics engine
	void FixedUpdate () 
	{
		// Recomputed each step. It is true only on player 1's turn in hotseat, which switches
		// whose hand is laid out face up at handAnchor[0].
		reverseHands = false;
		if (playerTurn == 1 && hotseat) {reverseHands = true;}
		
		//==================================
		// HANDLE INPUT
		//==================================
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// RaycastAll returns every collider under the cursor within 1000 units, so one press can
		// act on several hit objects in the same step.
		RaycastHit[] hits = Physics.RaycastAll(ray, 1000.0f);
		allowInput = true;
		touchedSlot = -1;
		// Without hotseat, input is accepted only while playerTurn is 0.
		if (!hotseat && playerTurn > 0) {allowInput = false;}
		
	    foreach (RaycastHit h in hits) 
		{	
			if (!focused && allowInput)
			{	
				Card tempCard = h.collider.GetComponent<Card>();
				// cardLock turns a held button into a single action. It is set after any card
				// click and cleared in this loop once the button is up, so holding the button does
				// not add a card on every physics step.
				if (Input.GetMouseButton(0) && tempCard != null && !cardLock) 
				{
					// deckSize here is the count from the previous step, so adding stops once 30
					// hand cards have been counted.
					if (tempCard.name == "bigcard" && !big.disabled && player[0].deckSize < 30)
					{
						GameObject cardObj = Instantiate(blankCard, cards.transform.position, Quaternion.identity) as GameObject;
						cardObj.transform.parent = cards.transform;
						
						Card newCard = cardObj.GetComponent<Card>();
						if (newCard != null)
						{
							newCard.owner = 0;
							cardObj.transform.position = cards.transform.position;
							
							newCard.cardDatabase = cardDatabase;
							newCard.cardID = big.cardID;
							newCard.location = Card.CardLocation.hand;
							// Placement 31 puts the new card past the end of the hand. The sort
							// pass below lowers it one slot per step until it sits right after the
							// existing cards.
							newCard.locationPlacement = 31;
						}
						
						// The preview is re-enabled first. Copies of this ID are then recounted,
						// including the card just instantiated, so the rarity check can disable it
						// again.
						big.EnableCard();
						countCards = 0;
						cardList = cards.GetComponentsInChildren<Card>();
						foreach (Card card in cardList) {
							if (card.cardID == big.cardID) {
								countCards++;
							}
						}
						
						// More than 4 commons, more than 2 uncommons or any rare disables the
						// preview, so at most 5, 3 or 1 copies can be added. Example: adding the
						// fifth common makes countCards 5, and since 5 > 4 the preview switches to
						// cardMaterial[1].
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.common && countCards > 4) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.uncommon && countCards > 2) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.rare && countCards > 0) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
					}
					
					// Clicking any other card destroys it only when it lies below y = -12.
					// Otherwise the click just sets cardLock.
					if (tempCard.name != "bigcard") {
						if (tempCard.transform.position.y < -12) {
							Destroy(tempCard.gameObject);
						}
					}
					
					cardLock = true;
				}
				
				if (!Input.GetMouseButton(0)) {
					cardLock = false;
				}
				
				// "r" and "l" step the preview ID up or down and wrap 54 to 0 and 0 to 54.
				if (h.collider.gameObject.name == "r" || h.collider.gameObject.name == "l") {
				
					if (!cardLock && Input.GetMouseButton(0)) 
					{
						cardLock = true;
						if (h.collider.gameObject.name == "r") {
							big.cardID++;
						}
						if (h.collider.gameObject.name == "l") {
							big.cardID--;
						}
						if (big.cardID > 54) {
							big.cardID = 0;
						}
						if (big.cardID < 0) {
							big.cardID = 54;
						}
						// The same copy-count and rarity check runs after browsing, so a card
						// already at its limit shows as disabled right away.
						big.SetCard(big.cardID);
						big.EnableCard();
						
						countCards = 0;
						cardList = cards.GetComponentsInChildren<Card>();
						foreach (Card card in cardList) {
							if (card.cardID == big.cardID) {
								countCards++;
							}
						}
						
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.common && countCards > 4) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.uncommon && countCards > 2) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
						if (cardDatabase.cards[big.cardID].rarity == CardData.CardRarity.rare && countCards > 0) 
						{
							big.cardFrame.renderer.material = big.cardMaterial[1];
							big.disabled = true;
						}
					}
				}
				
				// Save and load are not gated by cardLock, so they run on every step the button is
				// held over them.
				if (Input.GetMouseButton(0))
				{
					if (h.collider.gameObject.name == "savebutton")
					{
						Debug.Log("saving");
						tempText = "";
						
						// Only hand cards are written, each followed by a comma. Example: IDs 3, 3
						// and 17 give "3,3,17,".
						foreach (Card card in cardList) 
						{
							if (card.location == Card.CardLocation.hand) {
								tempText = tempText + card.cardID + ",";
							}
						}
						
						System.IO.File.WriteAllText("deckwip.txt", tempText);
					}
					
					// Every current card is destroyed first. Unity applies Destroy at the end of
					// the frame, so the old cards are still found by GetComponentsInChildren until
					// the next step.
					if (h.collider.gameObject.name == "loadbutton" && System.IO.File.Exists("deckwip.txt"))
					{
						countCards = 0;
						cardList = cards.GetComponentsInChildren<Card>();
						foreach (Card card in cardList) 
						{
							Destroy(card.gameObject);
						}
						
						Debug.Log("loading");
						tempText = System.IO.File.ReadAllText("deckwip.txt");
						
						string[] cardArray = tempText.Split(',');

						foreach (string cardName in cardArray)
						{
							// Blank entries, such as the one after the trailing comma, are
							// skipped. A non-numeric entry makes Convert.ToInt32 throw.
							if (cardName.Trim() != string.Empty)
							{
								GameObject cardObj = Instantiate(blankCard, cards.transform.position, Quaternion.identity) as GameObject;
								cardObj.transform.parent = cards.transform;
								
								Card newCard = cardObj.GetComponent<Card>();
								if (newCard != null)
								{
									newCard.owner = 0;
									cardObj.transform.position = cards.transform.position;
									
									newCard.cardDatabase = cardDatabase;
									newCard.cardID = System.Convert.ToInt32(cardName);
									newCard.location = Card.CardLocation.hand;
									countCards++;
									// Placements start at 32 and rise in file order, so compaction
									// keeps the saved order while it lowers them toward 0.
									newCard.locationPlacement = 31 + countCards;
								}
							}
						}
						countCards = 0;
					}
				}
			}
		}
		
		// Releasing the button resets the hold counter and mouseLock, so the next press can clear
		// focus.
		if (!Input.GetMouseButton(0)) {
			mouseTime = 0;
			mouseLock = false;
		}
		
		// A press while a card is focused clears the focus, and mouseLock stops the same press
		// from acting again. stateTime is set to 30 only if focusTime was positive.
		if (focused && Input.GetMouseButton(0) && !mouseLock) {
			focused = false;
			if (focusTime > 0) {stateTime = 30;}
			focusTime = 0;
			mouseLock = true;
		}
		
		if (!Input.GetMouseButton(0)) {
			holdingCard = false;
		}
		
		if (Input.GetMouseButton(0)) {mouseTime++;}
		
		//====================================
		// SORT CARD POSITION
		//====================================
		cardList = cards.GetComponentsInChildren<Card>();
		// Counts are rebuilt from zero each step. Both handSize and deckSize are incremented only
		// for cards in hand.
		player[0].handSize = 0;
		player[1].handSize = 0;
		player[0].deckSize = 0;
		player[1].deckSize = 0;
		
	    for (int j = 0; j < 20; j++)
	    {
	        randomTargets[j] = 0;
	    }
		
		foreach (Card card in cardList) 
		{
			if (card.location == Card.CardLocation.hand) {
				player[card.owner].handSize++;
				
				sortDown = true;
				// A card sharing its slot with another hand card of the same owner moves up one
				// slot. A card with no such card in the slot just below moves down one. Over
				// several steps the hand settles into slots 0 to n-1. Example: placements 0, 1 and
				// 3 become 0, 1 and 2.
				foreach (Card secondCard in cardList) 
				{
					if (card != secondCard && secondCard.owner == card.owner && secondCard.location == Card.CardLocation.hand) {
						if (secondCard.locationPlacement == card.locationPlacement) {
							card.locationPlacement++;
						}
						if (secondCard.locationPlacement == card.locationPlacement - 1) {
							sortDown = false;
						}
					}
				}
				if (sortDown && card.locationPlacement > 0) {
					card.locationPlacement--;
				}
				
				// Arrow indices are up 0, down 1, left 2, right 3, up-left 4, down-right 5,
				// down-left 6 and up-right 7.
				if (cardDatabase.cards[card.cardID].arrowSet.arrowUp)   			 { randomTargets[0]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowDown) 			 { randomTargets[1]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowLeft) 			 { randomTargets[2]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowRight) 			 { randomTargets[3]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowUpRight) 			 { randomTargets[7]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowDownLeft) 		 { randomTargets[6]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowUpLeft) 			 { randomTargets[4]++; }
				if (cardDatabase.cards[card.cardID].arrowSet.arrowDownRight) 		 { randomTargets[5]++; }
				
				if (cardDatabase.cards[card.cardID].type == CardData.CardType.attack) { randomTargets[8]++;  }
				if (cardDatabase.cards[card.cardID].type == CardData.CardType.defend) { randomTargets[9]++;  }
				if (cardDatabase.cards[card.cardID].type == CardData.CardType.heal) { randomTargets[10]++;  }
			}
			if (card.location == Card.CardLocation.hand) {
				player[card.owner].deckSize++;
			}
		}

		deckText[0].Write("" + player[0].deckSize, 1);
		// healthText must hold at least 11 entries.
		for (int j = 0; j < 11; j++)
		{
			healthText[j].Write("" + randomTargets[j], 1);
		}
		
		//=====================================
		// MOVE CARDS
		//=====================================
		playerShowHand = 0;
		if (reverseHands) { playerShowHand = 1; }
		
		foreach (Card card in cardList)
		{
			// turnState is private and is assigned only in Start, so these turnState < 2 branches
			// run each step while the turnState > 1 and == 2 branches do not.
			if (turnState < 2 && card.disabled) {
				card.fullyDead = true;
			}
			
			if (turnState > 1) {
				card.startEffectUsed = false;
			}
			
			
			if (turnState < 2) {
				card.comboEffectUsed = false;
			}
			
			if(!card.isTouched && turnState == 2 && playerTurn == card.owner) {
				card.touchImmune = false;
			}
			
			if (turnState < 2) {
				card.isTouched = false;
			}
			
			if (!focused) {
				card.isFocus = false;
			}

			targetPos.Set(0, 0, 0);
			
			if (card.location == Card.CardLocation.deck || card.location == Card.CardLocation.grave) {
				targetPos = deckAnchor[card.owner].transform.position;
				card.hidden = true;
			}
			// Hand cards of the other owner get no position here, so their target stays at x 0, y
			// 0.
			if (card.location == Card.CardLocation.hand && card.owner == playerShowHand) {
				// Cards are centred on the anchor, 1.4 units apart. Example: with handSize 3,
				// placements 0, 1 and 2 sit at offsets -1.4, 0 and +1.4.
				targetPos.Set(handAnchor[0].transform.position.x + (card.locationPlacement * 1.4f) - ((player[card.owner].handSize - 1) * 0.7f), handAnchor[0].transform.position.y, card.locationPlacement);
				// A touched card uses 3.8-unit spacing and is raised 1.2 units.
				if (card.isTouched) { targetPos.Set( handAnchor[0].transform.position.x + (card.locationPlacement * 3.8f) - ((player[card.owner].handSize - 1) * 1.9f), handAnchor[0].transform.position.y + 1.2f, 0); }
				
				// A hand card turns face up only after it has grown past scale 0.4, so a card
				// shrunk at deck size stays hidden until it enlarges.
				if (card.transform.localScale.x > 0.4f) {
					card.hidden = false;
				}
			} 
			if (card.location == Card.CardLocation.board) {
				targetPos = player[card.owner].boardSlot[card.locationPlacement].transform.position;
			}
			if (card.isFocus) {
				targetPos = new Vector3(0, 0, 0);
			}
			
			// The current z is kept so MoveTowards changes only x and y. Depth is set separately
			// from placement.
			targetPos.Set(targetPos.x, targetPos.y, card.transform.position.z);
			
			card.isMoving = false;
			// Speed is in units per second. Inside FixedUpdate, Time.deltaTime returns the fixed
			// step, so at 0.02 s a speed of 30 moves 0.6 units per step.
			moveSpeed = 30;
			if (card.isFocus || card.transform.localScale.x > 1.5f) {moveSpeed = 60;}
			card.transform.position = Vector3.MoveTowards(card.transform.position, targetPos, moveSpeed * Time.deltaTime);
			if (card.transform.position.x != targetPos.x || card.transform.position.y != targetPos.y){card.isMoving = true;}
			
			// Each slot sits 0.3 further toward negative z, so neighbouring cards never share a
			// depth. Example: placement 5 gives z = -1.5.
			zSort = 0 - card.locationPlacement * 0.3f;
			card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y, zSort);

			if (card.location == Card.CardLocation.grave) {
				// Grave cards skip the sorted depth and are pinned at z 30.
				card.transform.position = new Vector3(targetPos.x, targetPos.y, 30f);
			}
			
			//==================================
			//UTILITY
			//==================================
			if (!card.isFocus) 
			{
				if (card.location == Card.CardLocation.board) 
				{
					// A touch is cancelled while the card is hidden, immune or still moving.
					if (card.hidden) 				{ card.isTouched = false; }
					if (card.touchImmune) 			{ card.isTouched = false; }
					if (card.isMoving) 				{ card.isTouched = false; }
					if (!card.isTouched) {
						// An untouched card shrinks quickly by 0.2 above scale 1 and grows slowly
						// by 0.02 below it. A touched card steps toward 1.5 by 0.1.
						if (card.transform.localScale.x > 1.0f) { card.transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f); }
					}
					if (!card.isTouched) {
						if (card.transform.localScale.x < 1.0f) { card.transform.localScale += new Vector3(0.02f, 0.02f, 0.02f); }
					}
					if (card.isTouched && !card.isMoving) {
						if (card.transform.localScale.x < 1.5f) { card.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f); }
						if (card.transform.localScale.x > 1.5f) { card.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f); }
					}
				} 
			
				if (card.location == Card.CardLocation.hand && card.owner == playerShowHand) 
				{
					if (card.hidden) 				{ card.isTouched = false; }
					if (card.touchImmune) 			{ card.isTouched = false; }
					if (card.isMoving) 				{ card.isTouched = false; }
					if (!card.isTouched) {
						if (card.transform.localScale.x > 1.0f) { card.transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f); }
					}
					if (!card.isTouched) {
						if (card.transform.localScale.x < 1.0f) { card.transform.localScale += new Vector3(0.02f, 0.02f, 0.02f); }
					}
					if (card.isTouched && !card.isMoving) {
						if (card.transform.localScale.x < 1.5f) { card.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f); }
						if (card.transform.localScale.x > 1.5f) { card.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f); }
					}
				}
				
				if (card.location == Card.CardLocation.deck) {
					if (card.transform.localScale.x > 0.4f) {
						card.transform.localScale -= new Vector3(0.02f, 0.02f, 0.02f);
					}
				} 
				
				if (card.location == Card.CardLocation.grave) {
					if (card.transform.localScale.x > 0.4f) {
						card.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
					}
				} 
				
				// Scales within 0.02 of 1 snap to exactly 1, so the 0.02 growth steps stop instead
				// of overshooting.
				if (card.transform.localScale.x > 0.98f) {
					if (card.transform.localScale.x < 1.02f) {
						card.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					}
				}
				
				// A face-down hand card shrinks toward 0.6 and is clamped there.
				if (card.location == Card.CardLocation.hand && card.owner != playerShowHand) {
					if (card.transform.localScale.x > 0.6f) {card.transform.localScale -= new Vector3(0.04f, 0.04f, 0.04f);}
					if (card.transform.localScale.x > 1.0f) {card.transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f);}
					if (card.transform.localScale.x < 0.6f) {card.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);}
				}
			}
			
			// A focused card skips the location-based scaling above and grows by 0.2 per step up
			// to about 3.4.
			if (card.isFocus) {
				if (card.transform.localScale.x < 3.4f) {card.transform.localScale += new Vector3(0.2f, 0.2f, 0.2f); }
			}
		
			// A held card overrides the movement and depth set above. It follows the cursor at z
			// -20 with a fixed scale of 1.6.
			if (card.isHeld) {
				card.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
				mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				card.transform.position = new Vector3(mousePos.x, mousePos.y, -20f);
			}
			
			// isTouched is cleared at the end of every step, so it must be set again each step to
			// keep a card raised.
			card.isTouched = false;
		}
	}
}
