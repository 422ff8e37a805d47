using UnityEngine;
using System;
using System.IO;
using System.Linq;

public class FreeGameUpdate : MonoBehaviour {

	public static int BattleID=0;
	public static int PlayerBoard =0; // default 0, if higher uses a player-made board local-filename equal to the number
	public static string PlayerDeck; // save string of player-made deck to use in games (old deck builder only!)
	
	public GameObject blankCard;
	public GameObject cards;
	public CardData cardDatabase;
	public BattleData battleDatabase;
	public Player[] player;
	public MeshText[] deckText;
	public GameObject[] handAnchor;
	public GameObject[] deckAnchor;
	public MeshText[] healthText;
	public GameObject[] target;
	
	Card[] cardList;
	
	public int wait=0;
	
	
	bool hotseat;
	bool allowInput;
	bool reverseHands;
	int playerTurn; 
	int playerShowHand;
	int aiSlot;
	int touchedSlot;
	int players;
	int playerOpponent;
	
	int turnState;
	int stateTime; // in fixed frames since state started to change
	
	int tempRandom;
	int tempArrow;
	
	Vector3 targetPos;
	Vector3 mousePos;
	
	
	bool sortDown;
	bool allowMove1; // first allowed move in current turn
	bool allowMove2; // second allowed move in current turn
	bool allowTarget;
	
	bool allowCard;
	bool holdingCard;
	bool waitForTarget=false;
	
	bool combosDone=false;
	
	float zSort;
	float moveSpeed;
	
	int h;
	int countCards;
	int lowestCardPos;
	int hasCombo;
	int connectResult;
	Card lowestCard;
	Card chosenHandCard;
	Card moveCard;
	bool focused;
	bool mouseLock;
	bool cardLock;
	bool stateDone;
	bool xLock;
	
	int mouseTime;
	int focusTime;
	
	int multiCombo;
	int originalCombo;
	
	Card[,] boardCard; // boardCard[p,b] - p is player as double-array in boardCard are same as in combo
	bool[,,] combo; // Card board combo matrix, indexed 0 or 1 for player, then [a,b] for two combo cards 
	// also [a,n] with a and n the same is set to true if a card is in combo n
	int[,] comboSize; // declares size of all combos; [p,n] with p playerID and n the minimum slot# included in combo
	int[,,] comboType; // 0 = attacks, 1 = defends, 2 = healing; if three or more attacks, effects happen near instantly
	
	string tempText; // used for reading CSV strings
	
	int prioLevel; // priority level, used by AI
	int chosenPrioLevel;
	int chosenPrioTarget;
	int targetCount;
	int[] randomTargets;
	int selectedTarget;
	int selectedPlayer;
	int selectedSlot;
	
	int chosenAction; // 0 = random, 1 = lowest health target, 2 = card target
	int chosenComboType;
	int chosenComboPower;
	int chosenCombo; // 0-8, which slot on board is main combo slot
	int chosenSlot;
	
	int savedActionPlayer=0;
	int savedActionSource=0;
	int savedActionOpponent=0;
	int savedActionType=0;
	int savedActionPower=0;
	
	int effectOpponent;
	int effectTargetPlayer;
	int effectTargetCard;
	int effectTargetCardType; //deck, grave, board
	int effectTargetX; //X-slot to send card too
	
	int tempPower;
	
	
	string[] playerdeck;


	// Use this for initialization
	void Start () {
	
		Utility.UnusedVar(chosenComboPower);
		Utility.UnusedVar(effectOpponent);
		Utility.UnusedVar(randomTargets);
		Utility.UnusedVar(chosenSlot);
		Utility.UnusedVar(waitForTarget);

		boardCard = new Card[2,9];
		combo = new bool[2,9,9];
		comboSize = new int[2,9];
		comboType = new int[2,9,3];
		randomTargets = new int[20]; // used for randomizing targetting when multiple similar priority targets are found
		
		player[0].deckMin = 0; 
		
		turnState = 0;
		
		hotseat = true;
		
		players = 2;
		
		
		if( PlayerDeck != null){
			countCards = 0;
			tempText = PlayerDeck;
			
			string[] playerCard = tempText.Split(',');
			
			foreach(string cur_int in playerCard) {     
               if(cur_int.Trim() != string.Empty){			   
				   
					GameObject blankCardCopy = Instantiate(blankCard, cards.transform.position, Quaternion.identity) as GameObject;				
					
					blankCardCopy.transform.parent = cards.transform; // keeps hierarchy neat				
					Card blankCardCopyScript = blankCardCopy.GetComponent<Card>();				

					if (blankCardCopyScript != null) { 
						blankCardCopyScript.owner = 0; // P1					
						blankCardCopy.transform.Translate(-1.8f+(blankCardCopyScript.owner*3.6f),8,0); // moves each card copy slightly out of the way from center 					
						blankCardCopyScript.cardDatabase = cardDatabase; // injection - takes card data from preset in level object

						blankCardCopyScript.cardID = System.Convert.ToInt32(cur_int); //decides which cardDatabase arrays to import
						
						blankCardCopyScript.location = Card.CardLocation.deck;
						blankCardCopyScript.locationPlacement = countCards;
						
						countCards++;
						player[0].deckMax=countCards;
					}
				}
			}
			
			shuffleDeck(0);			
			
		}
	
		Debug.Log("temp deck loading");
		tempText = File.ReadAllText("decks.txt"); // loads comma separated path text to player1/2 deck files
		string[] playerdecks = tempText.Split(',');
		playerdeck = new string[2];
		playerdeck[0] = playerdecks[0];
		playerdeck[1] = playerdecks[1];
	

		for (int j=(PlayerDeck != null ? 1 : 0); j < players; j++) {

			countCards=0;			
			tempText = File.ReadAllText(playerdeck[j]+".txt");
			
			string[] playerCard = tempText.Split(',');
			
			foreach(string cur_int in playerCard) {     
               if(cur_int.Trim() != string.Empty){			   
				   
					GameObject blankCardCopy = Instantiate(blankCard, cards.transform.position, Quaternion.identity) as GameObject;				
					
					blankCardCopy.transform.parent = cards.transform; // keeps hierarchy neat				
					Card blankCardCopyScript = blankCardCopy.GetComponent<Card>();
					

					if (blankCardCopyScript != null) { 
						blankCardCopyScript.owner = j;
						blankCardCopy.transform.Translate(-1.8f+(blankCardCopyScript.owner*3.6f),8,0); // moves each card copy slightly out of the way from center 	
						blankCardCopyScript.cardDatabase = cardDatabase; // injection - takes card data from preset in level object
						
						
						blankCardCopyScript.cardID = System.Convert.ToInt32(cur_int);

						blankCardCopyScript.location = Card.CardLocation.deck;
						blankCardCopyScript.locationPlacement = countCards;
						
						countCards++;
						player[j].deckMax=countCards;
						
					}
				}
			}
			
			shuffleDeck(j);			
		}
	
	}
	
	
	void FixedUpdate () {
	
	
	
		// game logic timer
		
		if (wait>0) {wait--;}
		
		
		if (wait<1){
			
			if (stateTime < 1000){stateTime ++;} // timer for current master state
			
			
			if (turnState == 0) {stateDone=false; turnState=1; stateTime=0;}
			
			if (turnState == 1 && player[playerTurn].handSize > 4 && stateTime > 40) {
				stateDone=false; turnState=2; stateTime=0; }
			
			if (turnState == 2 && stateDone && focusTime < 1) { // focus doesn't affect AI, uses proper focus times otherwise
				
				stateDone=false; turnState=3; stateTime=0; 
			
				chosenCombo = -1;
			}

			if (turnState == 3 && stateTime > 20) { // space or return ends the turn
				if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return)) {
					stateDone=false;
				playerTurn++;
				if (playerTurn > 1) {playerTurn = 0;}
				turnState=0; stateTime=0; chosenSlot=0;
				}
			}
		}
		
		
		
		reverseHands = false; // reverse hands if hotseat and playerTurn = 1
		if (playerTurn == 1 && hotseat) {reverseHands = true;}
		
		
		
		// Input, detects clicks
				
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
		
		cardLock = false;
		
		allowInput = true;
		
		touchedSlot = -1; // reset each frame so mouse must hit card to assign it properly
		
		if (!hotseat && playerTurn > 0) {
			allowInput = false; // player can't touch cards during other player's turn in Singleplayer mode
		}
		
		foreach(RaycastHit hit in hits) {
			
			if (!focused && allowInput) {
			
				Card card = hit.collider.GetComponent<Card>();		
				
				if (card != null) {
					
					// editor functions: disable, remove and enable board cards
					
					if (Input.GetMouseButton(0) && card.location == Card.CardLocation.board) { // mouse 0 (left click)
						card.DisableCard();						
					}
					
					if (Input.GetKey(KeyCode.Z) && Input.GetMouseButton(0) && card.location == Card.CardLocation.board) { // mouse 0 (left click)
						boardCard[card.owner, card.locationPlacement] = null;
						card.RemoveCard();						
					}
					
					if (Input.GetMouseButton(1) && card.location == Card.CardLocation.board) { // mouse 1 (Right click)
						card.EnableCard();						
					}
				
					if (card != null && !cardLock && turnState == 2 && !stateDone && wait < 1) {
						cardLock = true;

						if (Input.GetMouseButton(0) && !holdingCard && card.owner == playerTurn && card.location == Card.CardLocation.hand && !card.isMoving && !card.hidden && mouseTime > 5) {
							holdingCard = true;
							card.isHeld = true;							
						}
						if (!holdingCard) {card.isTouched = true;} // isTouched is set false again  1.clicks 2.no proper hit		
					}	
				}
				
				
				
				CardSlot cardSlot = hit.collider.GetComponent<CardSlot>();
				
				
				if (cardSlot != null) {
					if (cardSlot.player == playerTurn) {touchedSlot = cardSlot.slotNumber;	}	
				
					if (Input.GetMouseButton(0) && waitForTarget) { // mouse 0 (left click)
						selectedTarget = cardSlot.slotNumber + (10*cardSlot.player);
					}
				}
				
				
				if (Input.GetMouseButton(0) && !xLock && hit.collider.gameObject.name == "Heart1") { // mouse 0 (left click)
						player[1].health--;						
						xLock=true;					
				}
				if (Input.GetMouseButton(0) && !xLock && hit.collider.gameObject.name == "Heart0") { // mouse 0 (left click)
						player[0].health--;						
						xLock=true;					
				}
				if (Input.GetMouseButton(1) && !xLock && hit.collider.gameObject.name == "Heart1") { // mouse 1 (Right click)
						player[1].health++;						
						xLock=true;					
				}
				if (Input.GetMouseButton(1) && !xLock && hit.collider.gameObject.name == "Heart0") { // mouse 1 (Right click)
						player[0].health++;						
						xLock=true;					
				}
				if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {xLock=false;} // left & right mouse	
			}
		}
		
		
		if (!Input.GetMouseButton(0)) {mouseTime = 0; mouseLock = false;} // defaults mouse timer & lock to 0
		
		
		if (focused && Input.GetMouseButton(0) && !mouseLock) {
			focused = false; 
			if (focusTime > 0 ) { stateTime = 30; } // false if focus came from AI or user drew already
			focusTime = 0; mouseLock = true;} // wait until Mouse() is released at least once
		
		if (!Input.GetMouseButton(0)) { holdingCard = false; } // making sure holdingCard releases in every loop
		if (Input.GetMouseButton(0)) {mouseTime ++;}
		
		
		cardList = cards.GetComponentsInChildren<Card>(); // constant check for inGame cards
		
		healthText[0].Write("" + player[0].health, 1);
		healthText[1].Write("" + player[1].health, 1);
		
		// calculate hand and deck size
		player[0].handSize=0;
		player[1].handSize=0;
		player[0].deckSize=0;
		player[1].deckSize=0;
		foreach(Card card in cardList) {
			if (card.location == Card.CardLocation.hand) {
				player[card.owner].handSize++;		
						
				// autosort card placements
				sortDown = true;
				foreach(Card card2 in cardList) {
					if (card != card2 && card2.owner == card.owner && card2.location == Card.CardLocation.hand) {
						if (card2.locationPlacement == card.locationPlacement) { card.locationPlacement++; }
						if (card2.locationPlacement == card.locationPlacement-1) { sortDown = false; }						
					}
				}
				if (sortDown && card.locationPlacement > 0) {
					card.locationPlacement--;
				}
			}
			if (card.location == Card.CardLocation.deck) {player[card.owner].deckSize++;}
		}
		
		deckText[0].Write("" + player[0].deckSize, 1);
		deckText[1].Write("" + player[1].deckSize, 1);
		
		if (playerTurn == 0) {deckText[0].Write("-" + player[0].deckSize + "-", 1);}
		if (playerTurn == 1) {deckText[1].Write("-" + player[1].deckSize + "-", 1);}
	
	
		if (turnState == 1 && player[playerTurn].handSize < 5) {	DrawCard(playerTurn); }		
		
		
		
		// AI STRATEGY LOGIC HERE
		
		playerOpponent = 0;
		if (playerTurn == 0) {playerOpponent = 1;}
		
		
		if (playerTurn > players-1) {
		
			// AI MAKE A PLAY
		
			if (turnState == 2 && !stateDone) {
			
				chosenHandCard = null;
				chosenPrioLevel = -100;
				
				
				for (int i = 0; i < 9; i++) { // slotNumber... < 9
					
					if (boardCard[playerTurn,i] == null) { // if not occupied, check value of card		
						
						prioLevel = 0;
						if (!battleDatabase.battle[BattleID].noRandom) {prioLevel = UnityEngine.Random.Range(0,3);} // randomizes every number, aggressive or otherwise
						if (i == 4) { prioLevel = prioLevel+2;} // prefers center slot
						if (i == 4 && battleDatabase.battle[BattleID].aiQuirk == BattleData.AiQuirks.avoidCenterSlot) {prioLevel = prioLevel-5;} // avoids center slot
						
						
						
						if (battleDatabase.battle[BattleID].ai != BattleData.AiType.dumb) { // plays smarter, aims to put cards in connecting positions
						
							cardList = cards.GetComponentsInChildren<Card>();
							foreach(Card card in cardList) {
							
								if (card.owner == playerTurn && card.location == Card.CardLocation.hand) {
								
									for (int j = 0; j < 9; j++) {

										if (j != i) {
										
											if (boardCard[playerTurn,j] != null && doesConnect(card,i,boardCard[playerTurn,j],j) > -1) {
												prioLevel = prioLevel+1;
											} 
										}								
										
									}
								}
							}
						}
						
						
						
						if (prioLevel > chosenPrioLevel){
							
							aiSlot = i;							
							chosenPrioLevel = prioLevel;	
						}		
					}
				}
				

				
				if (boardCard[playerTurn, aiSlot] == null) {  // PRIORITIZE SLOT, we have a prioritized empty slot, now check it against cards					
					
					// first, check for connecting cards with strategical value, superior to one-shot useless arrows
				
					// now, evaluate what the card placement will look like for AI					
					
					chosenPrioLevel = -100; // if slot is empty, but no proper hit occured
					cardList = cards.GetComponentsInChildren<Card>();
					foreach(Card card in cardList) {
						if (card.owner == playerTurn && card.location == Card.CardLocation.hand && aiSlot < 9) { // error if aiSlot is -1
							
							prioLevel = card.arrowCount;
							
							if (cardDatabase.cards[card.cardID].type == CardData.CardType.attack && battleDatabase.battle[BattleID].aiPrefers == BattleData.AiPrefer.attack) { prioLevel = prioLevel+2;}							
							if (cardDatabase.cards[card.cardID].type == CardData.CardType.defend && battleDatabase.battle[BattleID].aiPrefers == BattleData.AiPrefer.defense) { prioLevel = prioLevel+2;}
							if (cardDatabase.cards[card.cardID].type == CardData.CardType.heal && battleDatabase.battle[BattleID].aiPrefers == BattleData.AiPrefer.heal) { prioLevel = prioLevel+2;}
							if (cardDatabase.cards[card.cardID].effect != CardData.CardEffect.none && battleDatabase.battle[BattleID].aiPrefers == BattleData.AiPrefer.effects) { prioLevel = prioLevel+2;}
							
							if (battleDatabase.battle[BattleID].aiPrefers == BattleData.AiPrefer.arrows) {
								if (card.arrowCount > 2) {prioLevel ++;}
								if (card.arrowCount > 4) {prioLevel ++;}
								if (card.arrowCount > 5) {prioLevel ++;}
								if (card.arrowCount > 6) {prioLevel ++;}
								if (card.arrowCount > 7) {prioLevel ++;}
							}
							
							if (card.cardID == battleDatabase.battle[BattleID].favoriteCard) {prioLevel = prioLevel+3;}
							
							
							if (battleDatabase.battle[BattleID].ai != BattleData.AiType.dumb) {
								
								int averageUselessArrows = uselessArrows(card,aiSlot);
								
								if (averageUselessArrows == 1) {prioLevel--;}
								if (averageUselessArrows == 2) {prioLevel = prioLevel -3;}
								if (averageUselessArrows == 3) {prioLevel = prioLevel -5;}
								if (averageUselessArrows == 4) {prioLevel = prioLevel -8;}
								if (averageUselessArrows > 4) {prioLevel = prioLevel -10;}
								
								for (int i=0; i<9; i++) {
		
									if (boardCard[playerTurn,i] != null && doesConnect(card,aiSlot,boardCard[playerTurn,i],i) > 0) { // when connection exists
																				
										prioLevel = prioLevel + 10;									
									}
								}
							}
							
							
							
							if (prioLevel > chosenPrioLevel) {
								
								chosenHandCard = card;
								chosenPrioLevel = prioLevel;
							}		
						}						
					}
				}
				
				
				if (chosenHandCard != null) {
					chosenHandCard.location = Card.CardLocation.board;
					chosenHandCard.locationPlacement = aiSlot;
					boardCard[playerTurn,aiSlot] = chosenHandCard;
					chosenHandCard.hidden = false;
					
					chosenHandCard.isFocus = true; focused = true; focusTime = 100; // show AI moves less subtle
					stateDone = true;
				}
				
				
				
			}
			
			
			
			if (waitForTarget && selectedTarget < 38) {
				if (battleDatabase.battle[BattleID].noRandom) {
					selectedTarget = selectedTarget+1;
					if (selectedTarget > 19) {selectedTarget = 0;}
				}		
				
				if (!battleDatabase.battle[BattleID].noRandom) {
					selectedTarget = UnityEngine.Random.Range(0,20); // never gets to max, so not +1
				}

				if (selectedTarget > 19) {selectedTarget = 19;}
				
				
				// now, prioritize attacks, shields and others depending on proper targets, and collect the values for all options
				
				if (savedActionType == 1) { // ATTACK MODE
				
					chosenPrioLevel = -1000;					
				
					for (int i=0; i < 20; i++) { // 0-18 has everything attack wise, include if 0 or 9 for slotnumber ones, but 19 is p2
						
						if (target[i].layer == 0 || target[i].layer == 9) { // 0 = slot, 9 = player
						
						
						prioLevel = 0;							
						if (!battleDatabase.battle[BattleID].noRandom) {prioLevel = UnityEngine.Random.Range(0,3);} // randomizes every number, medium pick if >0
									
						
								if (i != 9 && i != 19) { // not pure-player ones, regular slot
									int n=i;
									int p=0;
									if (i > 9) {n = i-10; p=1;}
									
									if (boardCard[p,n] != null) {
										
										if (p == playerOpponent) { prioLevel = prioLevel + boardCard[p,n].arrowCount;
											if (boardCard[p,n].locationPlacement == 4) {prioLevel++;}
										}
										
										if (p == playerTurn) {prioLevel = prioLevel - 5; prioLevel = prioLevel - boardCard[p,n].arrowCount;
											if (boardCard[p,n].locationPlacement == 4) {prioLevel = prioLevel - 5;}
										}
									}
									
									
									if (battleDatabase.battle[BattleID].aiQuirk == BattleData.AiQuirks.preferAtkPlayers) {prioLevel = prioLevel-90;}								
								}
								
								
								
						// prioritize lower health targets
						if (i == (9 + playerOpponent*10)) { prioLevel = prioLevel + (savedActionPower*2);
							if (savedActionPower >= player[playerOpponent].health) {
								prioLevel = 100;
							}
						}
						if (i == (9 + playerTurn*10)) { prioLevel = prioLevel - savedActionPower;
							if (savedActionPower >= player[playerTurn].health) {
								prioLevel = -100;							
							}
						}
						
						
						
						if (prioLevel > chosenPrioLevel) {
							
							selectedTarget = i;
							chosenPrioLevel = prioLevel;
						}
						} // only slot and player targets
					}
									
				}
				
			}
		
		}
		
		// AI END
		
		
		
		
		
		if (focusTime > 0 ) { // lockdown input until focus ends
			
			focusTime--;
	
			if (focusTime < 1) {focused = false;}
		}
	
	
	
		playerShowHand = 0; // changes showHand player to playerTurn if HotSeat
		if (reverseHands) {playerShowHand = 1;}

	
		foreach(Card card in cardList) {
			
			if (turnState < 2 && card.disabled) {card.fullyDead = true;}
			if (turnState > 1) {card.startEffectUsed = false;}
			if (turnState < 2) {card.comboEffectUsed = false;}
			
			
			
			if (!card.isTouched && turnState == 2 && playerTurn == card.owner) {card.touchImmune = false;} // immunity for touch cards when hovering over them, disables only if outside card and slotplaced
			if ( turnState < 2 ) {card.isTouched = false;} // card is false at all other times, isTouched is enabled in input code, has 1 frame lifetime
			
			
			
			if (!focused) {card.isFocus = false;}
			
			
			targetPos.Set(0, 0, 0);
			
			if (card.location == Card.CardLocation.deck || card.location == Card.CardLocation.grave) {targetPos = deckAnchor[card.owner].transform.position; card.hidden = true; } // has card back facing up
			
			
			if (card.location == Card.CardLocation.hand) {
				if (card.owner == playerShowHand) {
					targetPos.Set(handAnchor[0].transform.position.x + (card.locationPlacement*3.8f) - (player[card.owner].handSize-1)*1.9f, handAnchor[0].transform.position.y, 0);
					if (card.isTouched) {targetPos.Set(handAnchor[0].transform.position.x + (card.locationPlacement*3.8f) - (player[card.owner].handSize-1)*1.9f, handAnchor[0].transform.position.y+1.2f, 0);}
					
					if (card.transform.localScale.x > 0.4f) { card.hidden = false; }
					
				}	
				if (card.owner != playerShowHand && !hotseat) {
					targetPos.Set(handAnchor[1].transform.position.x + (card.locationPlacement*0.8f) - (player[card.owner].handSize-1)*0.4f, handAnchor[1].transform.position.y, 0);
					card.hidden = true;
				}
				if (card.owner != playerShowHand && hotseat) {
					targetPos.Set(handAnchor[1].transform.position.x + (card.locationPlacement*0.8f) - (player[card.owner].handSize-1)*0.4f, handAnchor[1].transform.position.y, 0);
					card.hidden = true;
				}
			}
			
			if (card.location == Card.CardLocation.board) {
				targetPos = player[card.owner].boardSlot[card.locationPlacement].transform.position;			
			}
			
			if (card.isFocus) { targetPos = new Vector3(0,0,0); }
			
			
			targetPos.Set(targetPos.x, targetPos.y, card.transform.position.z); // keep z beyond the z manipulation done with Vector3 stuff				
			
			card.isMoving = false;			
			moveSpeed = 30.0f;
			if (card.isFocus || card.transform.localScale.x > 1.5f) {moveSpeed = 60.0f;} // focused or dragged cards move twice as fast
			
			card.transform.position = Vector3.MoveTowards(card.transform.position, targetPos, moveSpeed*Time.deltaTime);					
			if (card.transform.position.x != targetPos.x || card.transform.position.y != targetPos.y) {card.isMoving = true;}
			
			
			zSort = 0 - ((card.transform.localScale.x-1)*5) + (card.locationPlacement*0.01f); // card Z-sort 5 positions up for every enlargement unit
			if (card.isMoving) {zSort = zSort - 5;}
			
			if (card.location == Card.CardLocation.deck) {zSort = zSort + 20;} 
			
			if (card.location == Card.CardLocation.board) {zSort = zSort + 5;} 
			
			card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y, zSort);
			
			if (card.location == Card.CardLocation.grave) {card.transform.position = new Vector3(targetPos.x, targetPos.y, 30);} // makes sure grave emerges from deck (via gutter)
			
			
			
			// card scaling and placement
			
			
			if (!card.isFocus) {
				if ( card.location == Card.CardLocation.board ) {
					
					if (card.hidden) {card.isTouched = false;}
					if (card.touchImmune) {card.isTouched = false;}
					if (card.isMoving) {card.isTouched = false;}
					if (!card.isTouched) {if (card.transform.localScale.x > 1) {card.transform.localScale -= new Vector3(0.2f,0.2f,0.2f);}} // all if's since one card can have all of these conditions when appearing
					if (!card.isTouched) {if (card.transform.localScale.x < 1) {card.transform.localScale += new Vector3(0.02f,0.02f,0.02f);}}
					if (card.isTouched && !card.isMoving) {
						if (card.transform.localScale.x < 1.5f) {card.transform.localScale += new Vector3(0.1f,0.1f,0.1f);}
						if (card.transform.localScale.x > 1.5f) {card.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);}
					}
				}
				
				if ( card.location == Card.CardLocation.hand && card.owner == playerShowHand ) {
					
					if (card.hidden) {card.isTouched = false;}
					if (card.touchImmune) {card.isTouched = false;}
					if (card.isMoving) {card.isTouched = false;}
					if (!card.isTouched) {if (card.transform.localScale.x > 1) {card.transform.localScale -= new Vector3(0.2f,0.2f,0.2f);}} // all if's since one card can have all of these conditions when appearing
					if (!card.isTouched) {if (card.transform.localScale.x < 1) {card.transform.localScale += new Vector3(0.02f,0.02f,0.02f);}}
					if (card.isTouched && !card.isMoving) {
						if (card.transform.localScale.x < 1.5f) {card.transform.localScale += new Vector3(0.1f,0.1f,0.1f);}
						if (card.transform.localScale.x > 1.5f) {card.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);}
					}
				}
				
				if ( card.location == Card.CardLocation.deck) {
					if (card.transform.localScale.x > 0.4f) {card.transform.localScale -= new Vector3(0.02f,0.02f,0.02f);}					
				}
				if ( card.location == Card.CardLocation.grave ) {
					if (card.transform.localScale.x > 0.4f) {card.transform.localScale = new Vector3(0.4f,0.4f,0.4f);}
				}
				
				if (card.transform.localScale.x > 0.98f ) { if (card.transform.localScale.x < 1.02f ) { card.transform.localScale = new Vector3(1,1,1); }} // near one means assymetric scaling
				
				
				if ( card.location == Card.CardLocation.hand && card.owner != playerShowHand ) {
					if (card.transform.localScale.x > 0.6f) {card.transform.localScale -= new Vector3(0.04f,0.04f,0.04f);}
					if (card.transform.localScale.x > 1) {card.transform.localScale -= new Vector3(0.2f,0.2f,0.2f);}
					if (card.transform.localScale.x < 0.6f) {card.transform.localScale = new Vector3(0.6f,0.6f,0.6f);}
					
				}
			}
			
			if (card.isFocus) {	
					if (card.transform.localScale.x < 3.4f) {card.transform.localScale += new Vector3(0.2f,0.2f,0.2f);}
			}
			
			
			
			if (card.isHeld) {
				card.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
				

				// get mouse position
				mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				//Change the card position to the mouse position
				card.transform.position = new Vector3(mousePos.x, mousePos.y, -20);
			}
			
			card.isTouched = false; // only change isTouched in the targetting code loop					
					
			// board placement
			if (!holdingCard && card.isHeld) {card.isHeld = false;
			
				if (touchedSlot > -1 && boardCard[playerTurn,touchedSlot] == null) { // IF SLOT OCCUPIED ALREADY, DO NOT PLACE HERE - SIMPLE

					card.location = Card.CardLocation.board;
					card.locationPlacement = touchedSlot;
					card.touchImmune = true; // card placed on a touched card can't be touched itself, creating card traffic jams
					boardCard[playerTurn,touchedSlot] = card; // to speed up checks and combo checks - playerID and slotID, references to card gameObjects
					
					stateDone = true; // card placed, turn state forward				
				}					
					
					
			}
						
		}
		
		// COMBO CHECKS		
		
		for (int j=0; j<2; j++) {
			for (int i=0; i<9; i++ ) {
	
				// reset all combos, since effect might have changed them
				for (int k=0; k<9; k++ ) {	
						
							
						combo[j,i,k] = false;	
						if (k<3) {comboType[j,i,k] = 0;}				
						
				}
			}
			
			for (int i=0; i<9; i++ ) {
				
				if (boardCard[j,i] != null) {
				
					boardCard[j,i].arrowUp.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowUpRight.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowRight.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowDownRight.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowDown.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowDownLeft.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowLeft.SetGfxFrame(0,false,false,true);
					boardCard[j,i].arrowUpLeft.SetGfxFrame(0,false,false,true);
				}
			}
			
			for (int i=0; i<9; i++ ) {
				
				if (boardCard[j,i] != null) {
				
					for (int k=0; k<9; k++ ) {
						
						if (k != i && boardCard[j,k] != null) {
						
							tempArrow = doesConnect(boardCard[j,i],i,boardCard[j,k],k);
							
							if (tempArrow > -1) { // arrow number -1 if no arrow present							
						
							
							// clip the combo card arrows
							
							if (tempArrow == 8) { boardCard[j,i].arrowUp.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 9) { boardCard[j,i].arrowUpRight.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 6) { boardCard[j,i].arrowRight.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 3) { boardCard[j,i].arrowDownRight.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 2) { boardCard[j,i].arrowDown.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 1) { boardCard[j,i].arrowDownLeft.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 4) { boardCard[j,i].arrowLeft.SetGfxFrame(1,false,false,true); }
							if (tempArrow == 7) { boardCard[j,i].arrowUpLeft.SetGfxFrame(1,false,false,true); }
							
							SetCombo(j,i,k);
							}
						}
					}
				}
			}
		}
		
		for (int j=0; j<2; j++) {
			for (int i=0; i<9; i++ ) {
				originalCombo = -1;
				multiCombo=0;
				for (int k=0; k<9; k++ ) {
					if (combo[j,i,k]) {
						multiCombo++;
						
						if (multiCombo == 1) {originalCombo = k;}
						
						if (multiCombo > 1) {
						
							for (int m=0; m<9; m++ ) {
								if (combo[j,m,k] == true) {
								combo[j,m,originalCombo] = true;
								combo[j,m,k] = false; // set this to false to keep multicombo checks on down the line
								}
							}
						}
					}
				}
			}
		}

		
		for (int i=0; i<9; i++ ) {
			comboSize[playerTurn,i] = 0;
		}
		
		for (int i=0; i<9; i++ ) {
			
			if (boardCard[playerTurn,i] != null && IsCombo(playerTurn,i) > -1) {
			
				comboSize[playerTurn,IsCombo(playerTurn,i)]++;
				
				if (cardDatabase.cards[boardCard[playerTurn,i].cardID].type == CardData.CardType.attack) {comboType[playerTurn,IsCombo(playerTurn,i),0]++;}
				if (cardDatabase.cards[boardCard[playerTurn,i].cardID].type == CardData.CardType.defend) {comboType[playerTurn,IsCombo(playerTurn,i),1]++;}
				if (cardDatabase.cards[boardCard[playerTurn,i].cardID].type == CardData.CardType.heal) {comboType[playerTurn,IsCombo(playerTurn,i),2]++;}
			}
		}
		
		
		for (int i=0; i<9; i++ ) {
		
			if (boardCard[playerTurn,i] != null && IsCombo(playerTurn,i) > -1 && comboSize[playerTurn,IsCombo(playerTurn,i)] > 2 && chosenCombo == -1) { // only if no combo is chosen yet
			
				chosenCombo = IsCombo(playerTurn,i);
				chosenComboType = 0;
				
				if (comboType[playerTurn,IsCombo(playerTurn,i),0] > 0) {chosenComboType = 1;}
				if (comboType[playerTurn,IsCombo(playerTurn,i),1] > comboType[playerTurn,IsCombo(playerTurn,i),0]) {chosenComboType = 2;}
				if (comboType[playerTurn,IsCombo(playerTurn,i),2] > comboType[playerTurn,IsCombo(playerTurn,i),0] && comboType[playerTurn,IsCombo(playerTurn,i),2] > comboType[playerTurn,IsCombo(playerTurn,i),1]) {chosenComboType = 3;}
				
				chosenComboPower = comboType[playerTurn,IsCombo(playerTurn,i),chosenComboType-1];
			
			}
		}
	
	}
	
	void DrawCard(int pl) {
		
		lowestCardPos = 1000000;
		lowestCard = null;
		
		foreach(Card card in cardList) { // worth noting - decks must not have holes in their number-placement sequences
			if (card.owner == pl && card.location == Card.CardLocation.deck && card.locationPlacement < lowestCardPos) {
				lowestCard = card;
				lowestCardPos = card.locationPlacement;
			}
		}
		
		if (lowestCard != null) {
			lowestCard.location = Card.CardLocation.hand;
			lowestCard.locationPlacement = 7;
		}
	}
	
	void DrawCardBottom(int pl) {
		
		lowestCardPos = -1000000;
		lowestCard = null;
		
		foreach(Card card in cardList) { // worth noting - decks must not have holes in their number-placement sequences
			if (card.owner == pl && card.location == Card.CardLocation.deck && card.locationPlacement > lowestCardPos) {
				lowestCard = card;
				lowestCardPos = card.locationPlacement;
			}
		}
		
		if (lowestCard != null) {
			lowestCard.location = Card.CardLocation.hand;
			lowestCard.locationPlacement = 7;
		}
	}
				
	void SetCombo(int pl, int c1, int c2) {
		
			if (IsCombo(pl,c1) == -1) {	combo[pl,c1,c1] = true; combo[pl,c2,c1] = true; } // initial new combo
			
			if (IsCombo(pl,c1) > -1) { combo[pl,c2,IsCombo(pl,c1)] = true;}  // continuation combo
	}	
	
	int IsCombo(int pl, int c1) { // sets combo slot #
					
		hasCombo = -1;
		
		for (int n=0; n<9; n++ ) {
			
			if (pl <2 && c1 <9 && combo[pl,c1,n]) {hasCombo = n;}
		}
		return hasCombo; // -1 if not
	}	
	
	int doesConnect(Card cardA, int slotA, Card cardB, int slotB) {
		
		connectResult = -1; // returns arrow numbers as per CardSet numbering, returns -1 if fail
		
		// ROTATED NORMAL
		if (!cardA.rotated) {
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUp && slotA > 2 && slotA - slotB == 3 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDown) {connectResult = 8;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUp) {connectResult = 8;}	
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpRight && slotA > 2 && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == 2 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownLeft) {connectResult = 9;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpRight) {connectResult = 9;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowRight && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == -1 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowLeft) {connectResult = 6;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowRight) {connectResult = 6;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownRight && slotA < 6 && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == -4 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpLeft) {connectResult = 3;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownRight) {connectResult = 3;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDown && slotA < 6 && slotA - slotB == -3 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUp) {connectResult = 2;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDown) {connectResult = 2;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownLeft && slotA < 6 && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == -2 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpRight) {connectResult = 1;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownLeft) {connectResult = 1;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowLeft && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == 1 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowRight) {connectResult = 4;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowLeft) {connectResult = 4;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpLeft && slotA > 2 && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == 4 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownRight) {connectResult = 7;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpLeft) {connectResult = 7;}
			}
			
		}
		
		// ROTATED CARD
		if (cardA.rotated) {
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDown && slotA > 2 && slotA - slotB == 3 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDown) {connectResult = 2;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUp) {connectResult = 2;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownLeft && slotA > 2 && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == 2 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownLeft) {connectResult = 1;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpRight) {connectResult = 1;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowLeft && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == -1 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowLeft) {connectResult = 4;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowRight) {connectResult = 4;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpLeft && slotA < 6 && slotA != 2 && slotA != 5 && slotA != 8 && slotA - slotB == -4 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpLeft) {connectResult = 7;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownRight) {connectResult = 7;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUp && slotA < 6 && slotA - slotB == -3 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUp) {connectResult = 8;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDown) {connectResult = 8;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpRight && slotA < 6 && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == -2 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpRight) {connectResult = 9;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownLeft) {connectResult = 9;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowRight && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == 1 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowRight) {connectResult = 6;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowLeft) {connectResult = 6;}
			}
			
			if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownRight && slotA > 2 && slotA != 0 && slotA != 3 && slotA != 6 && slotA - slotB == 4 ) {
			if (!cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowDownRight) {connectResult = 3;}
			if (cardB.rotated && cardDatabase.cards[cardB.cardID].arrowSet.arrowUpLeft) {connectResult = 3;}
			}
		}
		
		
		if (cardA.disabled && cardA.fullyDead) { connectResult = -1; }
		if (cardB.disabled && cardB.fullyDead) { connectResult = -1; }
		
		return connectResult;
	}	
	
	
	int uselessArrows(Card cardA, int slotA) { // check which arrows on a given card placed on a given slot will connect to other cards, count how many are useless
		
		int wasted = 0;
		
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUp) {
			if (slotA < 3) { wasted ++;
			} else if (boardCard[cardA.owner,slotA-3] != null) {
				if (boardCard[cardA.owner,slotA-3].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA-3],slotA-3) < 0) {wasted ++;}}
		}
								
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpRight) {
			if (slotA < 3 || slotA == 2 || slotA == 5 || slotA == 8) {wasted ++;
			} else if (boardCard[cardA.owner,slotA-2] != null) {
				if (boardCard[cardA.owner,slotA-2].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA-2],slotA-2) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowRight) {
			if (slotA == 2 || slotA == 5 || slotA == 8) {wasted ++;
			} else if (boardCard[cardA.owner,slotA+1] != null) {
				if (boardCard[cardA.owner,slotA+1].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA+1],slotA+1) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownRight) {
			if (slotA > 5 || slotA == 2 || slotA == 5 || slotA == 8) {wasted ++;
			} else if (boardCard[cardA.owner,slotA+4] != null) {
				if (boardCard[cardA.owner,slotA+4].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA+4],slotA+4) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDown) {
			if (slotA > 5) {wasted ++;
			} else if (boardCard[cardA.owner,slotA+3] != null) {
				if (boardCard[cardA.owner,slotA+3].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA+3],slotA+3) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowDownLeft) {
			if (slotA > 5 || slotA == 0 || slotA == 3 || slotA == 6) {wasted ++;
			} else if (boardCard[cardA.owner,slotA+2] != null) {
				if (boardCard[cardA.owner,slotA+2].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA+2],slotA+2) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowLeft) {
			if (slotA == 0 || slotA == 3 || slotA == 6) {wasted ++;
			} else if (boardCard[cardA.owner,slotA-1] != null) {
				if (boardCard[cardA.owner,slotA-1].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA-1],slotA-1) < 0) {wasted ++;}}
		}
						
		if (cardDatabase.cards[cardA.cardID].arrowSet.arrowUpLeft) {
			if (slotA < 3 || slotA == 0 || slotA == 3 || slotA == 6) {wasted ++;
			} else if (boardCard[cardA.owner,slotA-4] != null) {
				if (boardCard[cardA.owner,slotA-4].disabled || doesConnect(cardA,slotA,boardCard[cardA.owner,slotA-4],slotA-4) < 0) {wasted ++;}}
		}			
		
		
		return wasted;
		
	}
	
	
	void shuffleDeck(int pl) {
		cardList = cards.GetComponentsInChildren<Card>();
		foreach(Card card in cardList) {
			if (card.owner == pl && card.location == Card.CardLocation.deck) {
				card.locationPlacement = UnityEngine.Random.Range(10,100000);
			}
		}
	}
}
