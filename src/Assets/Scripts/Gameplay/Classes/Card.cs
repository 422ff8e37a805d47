/*
 * Drives one on-screen card. SetCard loads entry cardDatabase.cards[i] into the card's picture,
 * type icons, name scale, rules text, flavor text, arrows and frame material. FixedUpdate then
 * turns the card each physics step toward the pose that the hidden, rotated and isFocus flags ask
 * for. EnableCard, DisableCard and RemoveCard change those flags and the frame, and each does
 * nothing when the card's entry marks it immune to that change. The rules text is built in a
 * seven-slot buffer with a line cursor: ClearTempText resets it, WordLineAdd ends a line, and
 * WordWrapAdd starts a new line before it would pass 23 characters.
 */
using UnityEngine;

public class Card : MonoBehaviour {
	
	//Custom variables
	public CardData cardDatabase;
	public int owner;
	
	/// <summary>
	/// Index of this card's entry in cardDatabase.cards. SetCard sets it, and FixedUpdate,
	/// EnableCard, DisableCard and RemoveCard read it, so until SetCard runs they use whatever
	/// entry cardID already points at.
	/// </summary>
	public int cardID;
	
	public bool newLocPlacement {
		get;
		set;
		}
	public Sprite cardFrame;
	public Sprite picture;
	public Sprite icon;
	public Sprite icon2;
	public MeshText nameText;
	public MeshText text;
	public MeshText flavorText;
	
	public enum CardLocation { deck, hand, board, grave };
	
	public CardLocation location;
	public int locationPlacement;
	
	public BoxCollider hitbox;
	/// <summary>
	/// While true, FixedUpdate turns the card upright even if rotated is set. The rotated flag
	/// itself is left alone, so the card turns back once focus ends.
	/// </summary>
	public bool isFocus;
	public bool isTouched;
	public bool isHeld;
	public bool isMoving;
	
	public bool touchImmune;
	
	/// <summary>
	/// These are per-effect flags. In this class only killedEffectUsed is written, and only by
	/// EnableCard.
	/// </summary>
	public bool placeEffectUsed	{
		get;
		set;
		}
	public bool startEffectUsed	{
		get;
		set;
		}
	public bool comboEffectUsed	{
		get;
		set;
		}
	public bool killedEffectUsed	{
		get;
		set;
		}
	public bool otherEffectUsed	{
		get;
		set;
		}
	
	public Sprite arrowUp;
	public Sprite arrowUpRight;
	public Sprite arrowRight;
	public Sprite arrowDownRight;
	public Sprite arrowDown;
	public Sprite arrowDownLeft;
	public Sprite arrowLeft;
	public Sprite arrowUpLeft;
	/// <summary>
	/// Set by SetCard to the number of directions the card shows, from 0 to 8.
	/// </summary>
	public int arrowCount		{
		get;
		set;
		}
	
	public ParticleSystem placeFx;
	public ParticleSystem[] comboFx;
	/// <summary>
	/// DisableCard spawns otherFx[0] and RemoveCard spawns otherFx[1], so this array needs at least
	/// two entries.
	/// </summary>
	public ParticleSystem[] otherFx;
	public Projectile[] commonProjectiles;
	
	public bool moveDirX		{
		get;
		set;
		}
	public bool moveDirY		{
		get;
		set;
		}
	
	/// <summary>
	/// Drives the flip about the y axis in FixedUpdate. True turns the card toward 180 degrees and
	/// false turns it back toward 0. RemoveCard sets it.
	/// </summary>
	public bool hidden;
	public bool disabled;
	public bool fullyDead		{
		get;
		set;
		}
	/// <summary>
	/// Drives the turn about the z axis in FixedUpdate toward 180 degrees. It is cleared every
	/// physics step for cards whose entry is rotateImmune.
	/// </summary>
	public bool rotated;
	public bool waitGrave		{
		get;
		set;
		}
	public bool comboStay		{
		get;
		set;
		}
	public ParticleSystem sparkle		{
		get;
		set;
		}
	/// <summary>
	/// SetCard resets this to 0; nothing else in this class reads or writes it.
	/// </summary>
	public int connectionSparkleCheck		{
		get;
		set;
		}
	/// <summary>
	/// Frame materials by index: 0 common, 1 disabled, 2 uncommon, 3 rare, 4 legendary, 5 beta, 6
	/// disabled beta. SetCard, EnableCard and DisableCard together need all seven.
	/// </summary>
	public Material[] cardMaterial;
	

	//Temporary text container	
	private int tempLine;
	/// <summary>
	/// Seven slots of rules text, one per line, which SetCard joins in order. tempLine is the slot
	/// being written and is clamped to 0–6, so text past the seventh line piles into the last slot.
	/// </summary>
	private string[] tempText = new string[7];
	
	public bool toBeRemoved		{
		get;
		set;
		}

	/// <summary>
	/// When true, FixedUpdate does nothing, and both turning animations stop wherever they are.
	/// </summary>
	public bool skipUpdate;
	public bool stopMoving		{
		get;
		set;
		}
	
	// Use this for initialization
	void Start () {		
	}
	
	/// <summary>
	/// Moves the card 10 degrees per physics step toward its target pose, so a full flip or turn
	/// takes 18 steps.
	/// </summary>
	void FixedUpdate () {
		
		if(!skipUpdate)
			{
			//Make the card turn over as it flips between hand and board
			if(hidden)
				{
				// Hiding goes 0, 10, and so on up to 180 after 18 steps. At 180 this test fails
				// and the card stays turned over.
				if(transform.localEulerAngles.y < 179)
					{transform.Rotate(0.0f,10.0f,0.0f);}
				}
			if(!hidden)
				{
				// Showing again goes 180, 170, and so on down to 0, and stops once the angle is 1
				// or less.
				if(transform.localEulerAngles.y > 1)
					{transform.Rotate(0.0f,-10.0f,0.0f);}
				}
			
			
			//if card is immune to rotate, unrotate it
			if(cardDatabase.cards[cardID].rotateImmune) {rotated = false;}
			
			//Make the card turn upside when rotated
			if(rotated && !isFocus)
				{
				// Turning upside down always goes in the negative z direction. From 0, one step
				// gives 350 (euler angles are reported in 0–360), then 340, and so on down to 180
				// after 18 steps. The z > 180 test keeps it turning until then.
				if(transform.localEulerAngles.z == 0 || transform.localEulerAngles.z > 180)
					{
					transform.Rotate(0.0f,0.0f,-10.0f);
					// An overshoot below 180 is snapped back to exactly 180, so the next step's
					// test fails and the turn stops.
					if(transform.localEulerAngles.z < 180)
						{transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,180);}
					}
				}
			if(!rotated)
				{
				// Turning back also goes in the negative direction: 180, 170, and on to 0. From a
				// midway angle such as 270, it keeps descending through 180 to 0.
				if(transform.localEulerAngles.z > 0)
					{
					transform.Rotate(0.0f,0.0f,-10.0f);
					// A step from a small positive angle wraps past 0 to above 350. Snapping to 0
					// ends the turn there instead of starting another lap.
					if(transform.localEulerAngles.z > 180)
						{transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,0);}
					}
				}
			// This runs after the rotated block, so when rotated and isFocus are both set, the
			// first block is skipped and the focused card is turned upright here.
			if(isFocus)
				{
				if(transform.localEulerAngles.z > 0)
					{
					transform.Rotate(0.0f,0.0f,-10.0f);
					if(transform.localEulerAngles.z > 180)
						{transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,0);}
					}
				}
			}
	}
	
	/// <summary>
	/// Binds this object to entry i and rebuilds every visual from that entry. It also resets
	/// arrowCount and connectionSparkleCheck, so calling it again fully replaces the previous
	/// card's look.
	/// </summary>
	public void SetCard(int i){
		cardID = i;
		picture.renderer.material = cardDatabase.cards[i].pictureSheet;
		picture.SetGfxFrame(cardDatabase.cards[i].picture,false,false,true);
		
		//Set icons on card based on type
		icon.gameObject.layer = 0;
		// The first icon sits at x 1.1 by default. If the entry has a second type, the first icon
		// moves to 0.93 further down.
		icon.gameObject.transform.localPosition = new Vector3(1.1f,icon.gameObject.transform.localPosition.y,icon.gameObject.transform.localPosition.z);
		icon.gameObject.layer = 0;
		icon2.gameObject.layer = 0;
		// A part the card lacks goes on layer 8, and a part it has stays on layer 0. The arrows
		// below follow the same rule.
		if(cardDatabase.cards[i].type == CardData.CardType.none){icon.gameObject.layer = 8;}
		// Frames 0–3 of the icon sheet stand for attack, defend, heal and neutral in that order.
		if(cardDatabase.cards[i].type == CardData.CardType.attack){icon.SetGfxFrame(0,false,false,true);}
		if(cardDatabase.cards[i].type == CardData.CardType.defend){icon.SetGfxFrame(1,false,false,true);}
		if(cardDatabase.cards[i].type == CardData.CardType.heal){icon.SetGfxFrame(2,false,false,true);}
		if(cardDatabase.cards[i].type == CardData.CardType.neutral){icon.SetGfxFrame(3,false,false,true);}
		if(cardDatabase.cards[i].type2 == CardData.CardType.none){icon2.gameObject.layer = 8;}
		if(cardDatabase.cards[i].type2 == CardData.CardType.attack){icon2.SetGfxFrame(0,false,false,true);}
		if(cardDatabase.cards[i].type2 == CardData.CardType.defend){icon2.SetGfxFrame(1,false,false,true);}
		if(cardDatabase.cards[i].type2 == CardData.CardType.heal){icon2.SetGfxFrame(2,false,false,true);}
		if(cardDatabase.cards[i].type2 == CardData.CardType.neutral){icon2.SetGfxFrame(3,false,false,true);}
		if(cardDatabase.cards[i].type2 != CardData.CardType.none){icon.gameObject.transform.localPosition = new Vector3(0.93f,icon.gameObject.transform.localPosition.y,icon.gameObject.transform.localPosition.z);}
		
		//Edit name text to match card
		nameText.Write(cardDatabase.cards[i].name);
		// Long names only shrink the x scale. A longName of 0, or any value outside 1–5, keeps
		// 0.3; 1 gives 0.27, stepping down to 0.18 at 5, while y and z stay 0.4.
		nameText.transform.localScale = new Vector3(0.3f,0.4f,0.4f);
		if(cardDatabase.cards[i].longName == 1){nameText.transform.localScale = new Vector3(0.27f,0.4f,0.4f);}
		if(cardDatabase.cards[i].longName == 2){nameText.transform.localScale = new Vector3(0.25f,0.4f,0.4f);}
		if(cardDatabase.cards[i].longName == 3){nameText.transform.localScale = new Vector3(0.22f,0.4f,0.4f);}
		if(cardDatabase.cards[i].longName == 4){nameText.transform.localScale = new Vector3(0.20f,0.4f,0.4f);}
		if(cardDatabase.cards[i].longName == 5){nameText.transform.localScale = new Vector3(0.18f,0.4f,0.4f);}
		
		
		//Edit description text to match card
		ClearTempText();
		
		//Add text for immunities
		if(cardDatabase.cards[i].disableImmune){WordLineAdd("Cannot be disabled.");}
		if(cardDatabase.cards[i].removeImmune){WordLineAdd("Cannot be removed.");}
		if(cardDatabase.cards[i].rotateImmune){WordLineAdd("Cannot be rotated.");}
		if(cardDatabase.cards[i].reviveImmune){WordLineAdd("Cannot be revived.");}
		if(cardDatabase.cards[i].invincible){WordLineAdd("Cannot be targeted by");WordLineAdd("opponent.");}
		if(cardDatabase.cards[i].protection){WordLineAdd("While card is enabled");WordLineAdd("owner takes no damage.");}
		
		// A combo bonus is written here only when it is not tied to another card. With
		// comboBonusWithZ set, the bonus is written under the chainedWithZ trigger instead.
		if(cardDatabase.cards[i].comboBonus > 0 && !cardDatabase.cards[i].comboBonusWithZ)
			{
			// As in all strings here, '|' separates lines in the text given to MeshText. With
			// bonus 2 this one call yields 'Attack combo:' and '+2 attack damage.' as two lines.
			if(cardDatabase.cards[i].type == CardData.CardType.attack){WordLineAdd("Attack combo:|+" + cardDatabase.cards[i].comboBonus + " attack damage.");}
			if(cardDatabase.cards[i].type == CardData.CardType.defend){WordLineAdd("Defense combo:|+" + cardDatabase.cards[i].comboBonus  + " defense gain.");}
			
			if(cardDatabase.cards[i].type == CardData.CardType.heal) {WordLineAdd("!DONT COMBOBONUS HEAL!");}
			if(cardDatabase.cards[i].type == CardData.CardType.neutral){WordLineAdd("!DONT COMBOBONUS NEUTRAL!");}
			if(cardDatabase.cards[i].type == CardData.CardType.none){WordLineAdd("!DONT COMBOBONUS NONE!");}
			}
		
		// Everything from here to the closing period is written only when the card has an
		// activation. A card without one shows just the immunity and combo lines.
		if(cardDatabase.cards[i].activation != CardData.CardActivation.none)
			{
			if(cardDatabase.cards[i].activation == CardData.CardActivation.place){WordLineAdd("Placement:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.combo){WordLineAdd("Any combo:" );}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.killed){WordLineAdd("Disabled:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.beforeAction){WordLineAdd("Start of turn:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.afterAction){WordLineAdd("End of turn:");}
			
			if(cardDatabase.cards[i].activation == CardData.CardActivation.atkCombo){WordLineAdd("Attack combo:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.defCombo){WordLineAdd("Defense combo:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.healCombo){WordLineAdd("Revive combo:");}
			// activationZ is itself an index into cardDatabase.cards, used here to print the
			// partner card's name.
			if(cardDatabase.cards[i].activation == CardData.CardActivation.comboWithZ){WordLineAdd("Combo chained with"); WordLineAdd(cardDatabase.cards[cardDatabase.cards[i].activationZ].name + ":");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.chainedWithZ){
					if(cardDatabase.cards[i].comboBonusWithZ){WordLineAdd("Combo together with");};
					if(!cardDatabase.cards[i].comboBonusWithZ){WordLineAdd("Placed chained with");};
					WordLineAdd(cardDatabase.cards[cardDatabase.cards[i].activationZ].name + ":");
					if(cardDatabase.cards[i].comboBonus > 0 && cardDatabase.cards[i].comboBonusWithZ){
						if(cardDatabase.cards[i].type == CardData.CardType.attack){WordWrapAdd("+" + cardDatabase.cards[i].comboBonus + " attack damage");}
						if(cardDatabase.cards[i].type == CardData.CardType.defend){WordWrapAdd("+" + cardDatabase.cards[i].comboBonus + " defense gain");}
						}
						}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.attackCard){WordLineAdd("Card attacked:");}
			if(cardDatabase.cards[i].activation == CardData.CardActivation.attackOpponent){WordLineAdd("Opponent attacked: (UNIMPLEMENTED!!!)");}
			
			// Moves to a fresh slot after the trigger label. WordLineAdd has already advanced, so
			// this usually leaves one slot empty; that slot adds nothing to the joined text but
			// uses up one of the seven.
			tempLine++;
			if(tempLine > 6){tempLine = 6;}
			
			// Effects in this list get their wording either from the per-effect checks below, for
			// self or player targets, or from the card-target block further down. The entry's
			// target value decides which of the two writes text.
			if( cardDatabase.cards[i].effect == CardData.CardEffect.atk || cardDatabase.cards[i].effect == CardData.CardEffect.heal || cardDatabase.cards[i].effect == CardData.CardEffect.remove
				|| cardDatabase.cards[i].effect == CardData.CardEffect.rotate || cardDatabase.cards[i].effect == CardData.CardEffect.kill || cardDatabase.cards[i].effect == CardData.CardEffect.movePatrolX
				|| cardDatabase.cards[i].effect == CardData.CardEffect.movePatrolY || cardDatabase.cards[i].effect == CardData.CardEffect.comboStay	|| cardDatabase.cards[i].effect == CardData.CardEffect.randomMove)
				{
				if(cardDatabase.cards[i].effect == CardData.CardEffect.atk) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordLineAdd("!USE KILL INSTEAD!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordWrapAdd("Damage owner " + cardDatabase.cards[i].effectPower);}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordWrapAdd("Damage opponent " + cardDatabase.cards[i].effectPower);}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer && !cardDatabase.cards[i].randomTarget) {WordWrapAdd("Damage target player " + cardDatabase.cards[i].effectPower);}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer && cardDatabase.cards[i].randomTarget) {WordWrapAdd("Damage random player " + cardDatabase.cards[i].effectPower);}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.heal) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Revive this card");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT HEAL PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT HEAL PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT HEAL PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.remove) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Remove this card");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT REMOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT REMOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT REMOVE PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.rotate) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Rotate this card");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT ROTATE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT ROTATE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT ROTATE PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.kill) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Disable this card");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT KILL PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT KILL PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT KILL PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.movePatrolX) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Move horizontally");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.movePatrolY) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordWrapAdd("Move vertically");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.comboStay) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordLineAdd("This card is not"); WordWrapAdd("removed from play");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT STAY PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT STAY PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT STAY PLAYERS!");}
					}
				if(cardDatabase.cards[i].effect == CardData.CardEffect.randomMove) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordLineAdd("Move this card to a"); WordWrapAdd("random position");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer) {WordLineAdd("!DONT MOVE PLAYERS!");}
					}
			
				// Builds a phrase from a verb, 'random' or 'target', an optional filter, an owner
				// word and 'card'. For atk on opponentCards with randomTarget and targetOnly live:
				// 'Disable a ' is 10 characters and 'random ' brings it to 17. 'enabled ' would
				// reach 25, over 23, so it starts the next line, which reads 'enabled opponent
				// card'.
				if(cardDatabase.cards[i].target == CardData.CardTarget.ownCards || cardDatabase.cards[i].target == CardData.CardTarget.opponentCards 
					|| cardDatabase.cards[i].target == CardData.CardTarget.anyCards) 
					{
					if(cardDatabase.cards[i].effect == CardData.CardEffect.atk){WordWrapAdd("Disable a ");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.heal){WordWrapAdd("Revive a ");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.remove){WordWrapAdd("Remove a ");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.rotate){WordWrapAdd("Rotate a ");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.randomMove){WordWrapAdd("Move a ");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.kill){WordWrapAdd("!USE ATTACK INSTEAD! ");}
					
					if(cardDatabase.cards[i].randomTarget){WordWrapAdd("random ");}
					if(!cardDatabase.cards[i].randomTarget){WordWrapAdd("target ");}
					
					if(cardDatabase.cards[i].targetOnly == CardData.CardTargetOnly.live){WordWrapAdd("enabled ");}
					if(cardDatabase.cards[i].targetOnly == CardData.CardTargetOnly.dead){WordWrapAdd("disabled ");}
					if(cardDatabase.cards[i].targetOnly == CardData.CardTargetOnly.rotated){WordWrapAdd("rotated ");}
					// Here targetX is an index into cardDatabase.cards, and that card's name
					// becomes the filter word.
					if(cardDatabase.cards[i].targetOnly == CardData.CardTargetOnly.idX){WordWrapAdd( cardDatabase.cards[cardDatabase.cards[i].targetX].name + " ");}
					if(cardDatabase.cards[i].targetOnly == CardData.CardTargetOnly.connected){WordWrapAdd("connected ");}
					
					// anyCards adds no owner word, giving for example 'Rotate a target card'.
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownCards){WordWrapAdd("own ");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentCards){WordWrapAdd("opponent ");}
					WordWrapAdd("card");
					
					// These are added one word at a time so that WordWrapAdd can break the line
					// between words.
					if(cardDatabase.cards[i].effect == CardData.CardEffect.comboStay){WordWrapAdd(" is ");WordWrapAdd("not ");WordWrapAdd("removed ");WordWrapAdd("by ");WordWrapAdd("combo");}
					if(cardDatabase.cards[i].effect == CardData.CardEffect.randomMove){WordWrapAdd(" to ");WordWrapAdd("a ");WordWrapAdd("random ");WordWrapAdd("position");}
					}
				}
				
			// Defense is worded only for player targets. Selfcard and card targets get the '!DONT
			// DEFEND CARDS!' line instead.
			if(cardDatabase.cards[i].effect == CardData.CardEffect.def) {
					if(cardDatabase.cards[i].target == CardData.CardTarget.selfCard){WordLineAdd("!DONT DEFEND CARDS!");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer) {WordWrapAdd("+" + cardDatabase.cards[i].effectPower + " defense to owner");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer) {WordWrapAdd("+" + cardDatabase.cards[i].effectPower + " defense to "); WordWrapAdd("opponent");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer && !cardDatabase.cards[i].randomTarget) {WordWrapAdd("+" + cardDatabase.cards[i].effectPower + " defense to "); WordWrapAdd("target player");}
					if(cardDatabase.cards[i].target == CardData.CardTarget.anyPlayer && cardDatabase.cards[i].randomTarget) {WordWrapAdd("+" + cardDatabase.cards[i].effectPower + " defense to "); WordWrapAdd("random player");}
			
					if(cardDatabase.cards[i].target == CardData.CardTarget.ownCards || cardDatabase.cards[i].target == CardData.CardTarget.opponentCards || cardDatabase.cards[i].target == CardData.CardTarget.anyCards) 
					{WordLineAdd("!DONT DEFEND CARDS!");}
					}
			
			if(cardDatabase.cards[i].effect == CardData.CardEffect.replaceHand) {
				WordLineAdd("Discard and replace your"); WordWrapAdd("hand "); WordWrapAdd("with "); WordWrapAdd("the ");
				// targetX picks the end of the deck: 0 prints 'bottom' and 1 prints 'top'. Any
				// other value prints neither word.
				if(cardDatabase.cards[i].targetX == 0){WordWrapAdd("bottom ");}
				if(cardDatabase.cards[i].targetX == 1){WordWrapAdd("top ");}
				WordWrapAdd("cards "); WordWrapAdd("in "); WordWrapAdd("your "); WordWrapAdd("deck");
				}
			if(cardDatabase.cards[i].effect == CardData.CardEffect.healAll) {
				WordWrapAdd("Revive all own cards");
				}
			// Word by word, 'Remove all own cards ' fills 21 characters, so 'and ' (which would
			// make 25) starts line two. 'and gain 1 defense for ' reaches exactly 23, which is
			// allowed, and 'each ' then starts line three.
			if(cardDatabase.cards[i].effect == CardData.CardEffect.allCardsToDef) {
				WordWrapAdd("Remove ");
				WordWrapAdd("all ");
				WordWrapAdd("own ");
				WordWrapAdd("cards ");
				WordWrapAdd("and ");
				WordWrapAdd("gain ");
				WordWrapAdd("1 ");
				WordWrapAdd("defense ");
				WordWrapAdd("for ");
				WordWrapAdd("each ");
				WordWrapAdd("one");
				}
			if(cardDatabase.cards[i].effect == CardData.CardEffect.removeAll) {
				WordWrapAdd("Remove ");
				WordWrapAdd("all ");
				// Only ownPlayer and opponentPlayer add an owner word; any other target reads
				// 'Remove all cards'.
				if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer){WordWrapAdd("own ");}
				if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer){WordWrapAdd("opponent ");}
				WordWrapAdd("cards");
				}
			if(cardDatabase.cards[i].effect == CardData.CardEffect.rotateAll) {
				WordWrapAdd("Rotate ");
				WordWrapAdd("all ");
				if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer){WordWrapAdd("own ");}
				if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer){WordWrapAdd("opponent ");}
				WordWrapAdd("cards");
				}
			if(cardDatabase.cards[i].effect == CardData.CardEffect.discard) {
				// An effectPower below 2, including 0, uses the singular 'card'. A value of 2 or
				// more uses 'cards'.
				if(cardDatabase.cards[i].effectPower < 2) 
					{WordWrapAdd("Discard ");WordWrapAdd(cardDatabase.cards[i].effectPower + " ");WordWrapAdd("card ");WordWrapAdd("from ");}
				if(cardDatabase.cards[i].effectPower > 1) 
					{WordWrapAdd("Discard ");WordWrapAdd(cardDatabase.cards[i].effectPower + " ");WordWrapAdd("cards ");WordWrapAdd("from ");}
				if(cardDatabase.cards[i].target == CardData.CardTarget.ownPlayer){WordWrapAdd("your own ");}
				if(cardDatabase.cards[i].target == CardData.CardTarget.opponentPlayer){WordWrapAdd("the opponent's ");}
				WordWrapAdd("deck");
				}
			
			
			
			// Appends ', ' straight to the current slot without the width check, so a spell's
			// sentence ends '..., then remove this card'.
			if(cardDatabase.cards[i].spellCard){
				tempText[tempLine] = tempText[tempLine] + ", ";
				WordWrapAdd("then ");WordWrapAdd("remove "); WordWrapAdd("this "); WordWrapAdd("card");
				}
			
			// Ends the sentence with a period and a line break.
			WordLineAdd(".");
			}
		//Write temporary text stuff to card text object
		text.Write(tempText[0] + tempText[1] + tempText[2] + tempText[3] + tempText[4] + tempText[5] + tempText[6]);
		
		flavorText.Write(cardDatabase.cards[i].flavor);
		
		
		
		//Beta card bird joke
		if(cardID == 183) {
			// birdFlavor is an int from Random.Range, so it is 0 to 21. Values 0–4 leave the
			// database flavor in place, and from 5 upward each pair of values writes one
			// alternative line.
			int birdFlavor = Random.Range(0,22);
			
			if(birdFlavor == 5 || birdFlavor == 6) {flavorText.Write("Demand for birds far|exceeds the supply.");}
			if(birdFlavor == 7 || birdFlavor == 8) {flavorText.Write("This card was rejected|for faulty flavor.");}
			if(birdFlavor == 9 || birdFlavor == 10) {flavorText.Write("Gotta have a bird.");}
			if(birdFlavor == 11 || birdFlavor == 12) {flavorText.Write("Dude check out that|   amazing bird!");}
			if(birdFlavor == 13 || birdFlavor == 14) {flavorText.Write("\"Flip\" this card?|We can't write that!");}
			if(birdFlavor == 15 || birdFlavor == 16) {flavorText.Write("Everyone needs a bird.");}
			if(birdFlavor == 17 || birdFlavor == 18) {flavorText.Write("They were jealous. They|wanted one of their own.");}
			if(birdFlavor == 19 || birdFlavor == 20) {flavorText.Write("It's bird-picking season.");}
			if(birdFlavor == 21 || birdFlavor == 22) {flavorText.Write("\"Hands off! I found it first!\"");}
			}
		
		
		// Every arrow is first put on layer 8, then the ones set in the entry's arrowSet go back
		// to layer 0. This way arrows from a previously loaded card don't stay visible.
		arrowUp.gameObject.layer = 8;
		arrowUpRight.gameObject.layer = 8;
		arrowRight.gameObject.layer = 8;
		arrowDownRight.gameObject.layer = 8;
		arrowDown.gameObject.layer = 8;
		arrowDownLeft.gameObject.layer = 8;
		arrowLeft.gameObject.layer = 8;
		arrowUpLeft.gameObject.layer = 8;
		if(cardDatabase.cards[i].arrowSet.arrowUp){arrowUp.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowUpRight){arrowUpRight.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowRight){arrowRight.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowDownRight){arrowDownRight.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowDown){arrowDown.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowDownLeft){arrowDownLeft.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowLeft){arrowLeft.gameObject.layer = 0;}
		if(cardDatabase.cards[i].arrowSet.arrowUpLeft){arrowUpLeft.gameObject.layer = 0;}
		// Counts the directions set in arrowSet. For example, up, right and down give 3.
		arrowCount = 0;
		if(cardDatabase.cards[i].arrowSet.arrowUp){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowUpRight){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowRight){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowDownRight){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowDown){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowDownLeft){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowLeft){arrowCount++;}
		if(cardDatabase.cards[i].arrowSet.arrowUpLeft){arrowCount++;}
		
		//Change card border color based on rarity
		if(cardDatabase.cards[i].rarity == CardData.CardRarity.common){cardFrame.renderer.material = cardMaterial[0];}
		if(cardDatabase.cards[i].rarity == CardData.CardRarity.uncommon){cardFrame.renderer.material = cardMaterial[2];}
		if(cardDatabase.cards[i].rarity == CardData.CardRarity.rare){cardFrame.renderer.material = cardMaterial[3];}
		if(cardDatabase.cards[i].rarity == CardData.CardRarity.legendary){cardFrame.renderer.material = cardMaterial[4];}
		if(cardDatabase.cards[i].betaCard){cardFrame.renderer.material = cardMaterial[5];}
		
		connectionSparkleCheck = 0;
		}
	
	/// <summary>
	/// Revives the card unless its entry is reviveImmune, in which case nothing changes and no
	/// sound plays. The method returns nothing, so a caller must read disabled to learn the
	/// outcome.
	/// </summary>
	public void EnableCard() {
		if(cardDatabase.cards[cardID].reviveImmune == false) {
			//Change card border color based on rarity
			if(cardDatabase.cards[cardID].rarity == CardData.CardRarity.common){cardFrame.renderer.material = cardMaterial[0];}
			if(cardDatabase.cards[cardID].rarity == CardData.CardRarity.uncommon){cardFrame.renderer.material = cardMaterial[2];}
			if(cardDatabase.cards[cardID].rarity == CardData.CardRarity.rare){cardFrame.renderer.material = cardMaterial[3];}
			if(cardDatabase.cards[cardID].rarity == CardData.CardRarity.legendary){cardFrame.renderer.material = cardMaterial[4];}
			if(cardDatabase.cards[cardID].betaCard){cardFrame.renderer.material = cardMaterial[5];}
			disabled = false;
			fullyDead = false;
			// Reset along with disabled and fullyDead here, while DisableCard leaves it untouched.
			killedEffectUsed = false;	
			Sounds.Play("Gameplay_Card_Healing");
			}
		}
		
	/// <summary>
	/// Marks the card disabled unless its entry is disableImmune. Unlike RemoveCard, it keeps the
	/// card's location and face-up state.
	/// </summary>
	public void DisableCard() {
		if(cardDatabase.cards[cardID].disableImmune == false) {
			// The effect spawns at the card with identity rotation, so its local axes match the
			// world's. It is shifted 1.1 units along negative z and destroyed after one second.
			ParticleSystem fx = Instantiate(otherFx[0], transform.position, Quaternion.identity) as ParticleSystem;
			fx.transform.Translate(0,0,-1.1f);
			Destroy(fx.gameObject, 1.0f);
			
			//Change card border color while disabled
			cardFrame.renderer.material = cardMaterial[1];
			if(cardDatabase.cards[cardID].betaCard){cardFrame.renderer.material = cardMaterial[6];}
			disabled = true;
			fullyDead = false;
			Sounds.Play("Gameplay_Attack_Projectile_Hits_Card");
			}
		}
		
	/// <summary>
	/// Sends the card to the grave by setting location, disabled and hidden, and FixedUpdate then
	/// turns it over. When the entry is removeImmune it changes nothing and returns false, so
	/// callers can react to the refusal.
	/// </summary>
	public bool RemoveCard() {
		if(cardDatabase.cards[cardID].removeImmune == false) {
			ParticleSystem fx = Instantiate(otherFx[1], transform.position, Quaternion.identity) as ParticleSystem;
			fx.transform.Translate(0,0,-1.1f);
			Destroy(fx.gameObject, 1.0f);
			
			location = CardLocation.grave;
			
			disabled = true;
			hidden = true;
			Sounds.Play("Gameplay_Card_Deactivation_Of_Card");
			return true;
			}
		else {
			return false;
			}
		}

		
	/// <summary>
	/// Empties all seven slots and moves the cursor back to the first.
	/// </summary>
	public void ClearTempText()
		{
		for(int i = 0; i < 7; i++)
			{
			tempText[i] = string.Empty;
			}
		
		tempLine = 0;
		}
	
	
	/// <summary>
	/// Appends w and a line break to the current slot, then advances. At slot 6 the cursor stays
	/// put, so all further lines accumulate in the last slot.
	/// </summary>
	public void WordLineAdd(string w)
		{
		tempText[tempLine] = tempText[tempLine] + w + "|";
		tempLine++;
		if(tempLine > 6){tempLine = 6;}
		}
	
	/// <summary>
	/// Appends w to the current line, first ending that line if the total would exceed 23
	/// characters; exactly 23 is kept. The count includes text already in the slot. A chunk longer
	/// than 23 on an empty slot still ends that slot first, leaving a bare line break there.
	/// </summary>
	public void WordWrapAdd(string w)
		{
		if(tempText[tempLine].Length + w.Length > 23)
			{
			tempText[tempLine] = tempText[tempLine] + "|";
			tempLine++;
			if(tempLine > 6){tempLine = 6;}
			}
		
		tempText[tempLine] = tempText[tempLine] + w;
		}
	}
