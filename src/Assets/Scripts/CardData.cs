/*
 * Holds a card database as a Unity component: card definitions, booster membership lists and
 * two-card combination recipes. ArrowsObj stores eight direction flags in a fixed clockwise order
 * starting at up, and its array conversion, sort key and set operators all depend on that order.
 * GetCombination and CanBeCombined scan the recipe list linearly. Because the component runs in
 * edit mode, ticking the overwrite flag in the inspector makes Update reprice every card once,
 * from rarity plus a random booster-based markup, and then clears the flag.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class CardData : MonoBehaviour
{
	[Serializable]
	public class ArrowsObj
	{
		public bool arrowUp = false;
		public bool arrowUpRight = false;
		public bool arrowRight = false;
		public bool arrowDownRight = false;
		public bool arrowDown = false;
		public bool arrowDownLeft = false;
		public bool arrowLeft = false;
		public bool arrowUpLeft = false;

		public ArrowsObj()
		{
		}

		/// <summary>
		/// Copies each flag one by one, so later changes to either set do not affect the other. The
		/// source must not be null.
		/// </summary>
		public ArrowsObj(ArrowsObj copy)
		{
			arrowUp = copy.arrowUp;
			arrowUpRight = copy.arrowUpRight;
			arrowRight = copy.arrowRight;
			arrowDownRight = copy.arrowDownRight;
			arrowDown = copy.arrowDown;
			arrowDownLeft = copy.arrowDownLeft;
			arrowLeft = copy.arrowLeft;
			arrowUpLeft = copy.arrowUpLeft;
		}

		/// <summary>
		/// The order is clockwise from up. FromArray, the operators and SortVal's bit layout all
		/// assume this exact order.
		/// </summary>
		public bool[] ToArray()
		{
			return new bool[]{ arrowUp, arrowUpRight, arrowRight, arrowDownRight, arrowDown, arrowDownLeft, arrowLeft, arrowUpLeft };
		}

		/// <summary>
		/// A null array gives an all-false set. A shorter array is padded with false, and entries
		/// past the eighth are ignored. For example, {true, false, true} sets only up and right.
		/// </summary>
		public static ArrowsObj FromArray(bool[] array)
		{
			ArrowsObj obj = new ArrowsObj();
			if(array == null)
			{
				return obj; // return empty arrow set
			}
			for(int i = 0; i < 8; i++)
			{
				bool val = false;
				if(i < array.Length)
				{
					val = array[i];
				}
				switch(i)
				{
				case 0:
					obj.arrowUp = val;
					break;
				case 1:
					obj.arrowUpRight = val;
					break;
				case 2:
					obj.arrowRight = val;
					break;
				case 3:
					obj.arrowDownRight = val;
					break;
				case 4:
					obj.arrowDown = val;
					break;
				case 5:
					obj.arrowDownLeft = val;
					break;
				case 6:
					obj.arrowLeft = val;
					break;
				case 7:
					obj.arrowUpLeft = val;
					break;
				}
			}
			return obj;
		}

		/// <summary>
		/// Counts the flags that are set, from 0 to 8.
		/// </summary>
		public int Count()
		{
			int count = 0;
			if(arrowUp)
				count++;
			if(arrowUpRight)
				count++;
			if(arrowRight)
				count++;
			if(arrowDownRight)
				count++;
			if(arrowDown)
				count++;
			if(arrowDownLeft)
				count++;
			if(arrowLeft)
				count++;
			if(arrowUpLeft)
				count++;
			
			return count;
		}

		/// <summary>
		/// Maps up to bit 8 down to up-left at bit 1, and never sets bit 0. Up plus left gives 256
		/// + 4 = 260. Any set containing up outranks every set without it.
		/// </summary>
		public int SortVal()
		{
			int val = 0;
			if(arrowUp)
				val |= 1 << 8;
			if(arrowUpRight)
				val |= 1 << 7;
			if(arrowRight)
				val |= 1 << 6;
			if(arrowDownRight)
				val |= 1 << 5;
			if(arrowDown)
				val |= 1 << 4;
			if(arrowDownLeft)
				val |= 1 << 3;
			if(arrowLeft)
				val |= 1 << 2;
			if(arrowUpLeft)
				val |= 1 << 1;

			return val;
		}

		/// <summary>
		/// Set difference: clears in a copy of a1 every direction also set in a2. ToArray builds
		/// fresh arrays, so neither operand is modified. Both operands must be non-null.
		/// </summary>
		public static ArrowsObj operator - (ArrowsObj a1, ArrowsObj a2)
		{
			bool[] a1arr = a1.ToArray();
			bool[] a2arr = a2.ToArray();
			
			for(int i = 0; i < a1arr.Length; i++)
			{
				if(a1arr[i] && a2arr[i])
				{
					a1arr[i] = false;
				}
			}
			return ArrowsObj.FromArray(a1arr);
		}

		/// <summary>
		/// Set union: the result has a direction set if either operand has it. The operands stay
		/// unchanged.
		/// </summary>
		public static ArrowsObj operator + (ArrowsObj a1, ArrowsObj a2)
		{
			bool[] a1arr = a1.ToArray();
			bool[] a2arr = a2.ToArray();
			
			for(int i = 0; i < a1arr.Length; i++)
			{
				if(!a1arr[i] && a2arr[i])
				{
					a1arr[i] = true;
				}
			}
			return ArrowsObj.FromArray(a1arr);
		}
	}

	public enum CardType
	{
		none,
		attack,
		defend,
		heal,
		neutral
	}
	
	public enum CardActivation
	{
		none,
		place,
		combo,
		killed,
		beforeAction,
		afterAction,
		atkCombo,
		defCombo,
		healCombo,
		chainedWithZ,
		attackCard,
		attackOpponent,
		comboWithZ
	}
	
	public enum CardEffect
	{
		none,
		atk,
		def,
		heal,
		remove,
		rotate,
		kill,
		movePatrolX,
		movePatrolY,
		replaceHand,
		comboStay,
		randomMove,
		healAll,
		allCardsToDef,
		removeAll,
		rotateAll,
		discard
	}
	
	public enum CardTarget
	{
		none,
		selfCard,
		ownPlayer,
		opponentPlayer,
		anyPlayer,
		ownCards,
		opponentCards,
		anyCards
	}
	
	public enum CardTargetOnly
	{
		any,
		live,
		dead,
		rotated,
		idX,
		connected
	}
	
	public enum CardRarity
	{
		common,
		uncommon,
		rare,
		legendary
	}

	[Serializable]
	[SerializeField]
	public class CardObj
	{
		public string name;
		public int longName;
		public int picture;
		public Material pictureSheet;
		
		/// <summary>
		/// Packs both types into one value: type in bits 0 to 3 and type2 in bits 4 to 7, one bit
		/// per kind. none adds nothing. For example, attack with heal as type2 gives 8 | 32 = 40.
		/// </summary>
		public int TypeVal
		{
			get
			{
				int t = 0;
				switch(type)
				{
				case CardType.none:
					t |= 0;
					break;
				case CardType.neutral:
					t |= 1;
					break;
				case CardType.heal:
					t |= 2;
					break;
				case CardType.defend:
					t |= 4;
					break;
				case CardType.attack:
					t |= 8;
					break;
				}
				switch(type2)
				{
				case CardType.none:
					t |= 0;
					break;
				case CardType.neutral:
					t |= 16;
					break;
				case CardType.heal:
					t |= 32;
					break;
				case CardType.defend:
					t |= 64;
					break;
				case CardType.attack:
					t |= 128;
					break;
				}
				return t;
			}
		}

		public CardRarity rarity;
		/// <summary>
		/// Base worth of the card. Update rewrites it while the overwrite flag is set.
		/// </summary>
		public int value;
		public CardType type;
		public CardType type2;
		public CardActivation activation;
		public int activationZ;
		public CardEffect effect;
		public CardTarget target;
		public CardTargetOnly targetOnly;
		public int targetX;
		public bool randomTarget;
		public int effectPower;
		public int comboBonus;
		public bool comboBonusWithZ;

		public string flavor;
		public string gameSeries;

		public bool invincible;
		public bool protection;
		public bool disableImmune;
		public bool removeImmune;
		public bool rotateImmune;
		public bool reviveImmune;
		public bool spellCard;
		public bool betaCard;
		/// <summary>
		/// Directions this card has arrows toward.
		/// </summary>
		public ArrowsObj arrowSet;
	}

	[Serializable]
	public class BoosterData
	{
		public EBooster booster;
		public int[] cards;
	}

	[SerializeField]
	public CardObj[] cards;
	
	public BoosterData[] boosters;

	[Serializable]
	public class Combinations
	{
		public int CardA;
		public int CardB;
		public int ResultCard;
	}

	public Combinations[] combinations;
	
	[SerializeField]
	private int[] _legendaryCardIDs;

	[SerializeField]
	private bool _overwriteValues = false;
	[SerializeField]
	private int _commonValue = 10;
	[SerializeField]
	private int _uncommonValue = 100;

	/// <summary>
	/// Indexes the serialized legendary list directly. An out-of-range index throws.
	/// </summary>
	public int GetLegendary(int index)
	{
		return _legendaryCardIDs[index];
	}

	/// <summary>
	/// Matches the pair in either order and returns the index of the first matching recipe, giving
	/// its result card through the out parameter. If no recipe matches, both the return value and
	/// result are -1.
	/// </summary>
	public int GetCombination(int cardA, int cardB, out int result)
	{
		for(int i = 0; i < combinations.Length; i++)
		{
			Combinations c = combinations[i];
			if((c.CardA == cardA && c.CardB == cardB) ||
			   (c.CardA == cardB && c.CardB == cardA))
			{
				result = c.ResultCard;
				return i;
			}
		}
		
		result = -1;
		return -1;
	}
	
	/// <summary>
	/// True if the id appears on either side of any recipe, regardless of the partner card.
	/// </summary>
	public bool CanBeCombined(int cardID)
	{
		for(int i = 0; i < combinations.Length; i++)
		{
			if((combinations[i].CardA == cardID) ||
			   (combinations[i].CardB == cardID))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Uses the first booster whose list contains the id. A card found in no booster keeps the
	/// IttleHeroes fallback, which, like any booster not listed below, lands in the default range
	/// of 0 to 0.1. Each listed booster yields a random markup fraction.
	/// </summary>
	private float Additive(int cardId)
	{
		EBooster boo = EBooster.IttleHeroes;
		bool found = false;
		foreach(BoosterData b in boosters)
		{
			foreach(int card in b.cards)
			{
				if(card == cardId)
				{
					boo = b.booster;
					found = true;
					break;
				}
			}
			if(found)
			{
				break;
			}
		}
		switch(boo)
		{
		case EBooster.IttleVillain:
			return UnityEngine.Random.Range(0.2f, 0.3f);
		case EBooster.JamPacked:
			return UnityEngine.Random.Range(0.4f, 0.5f);
		case EBooster.HealthyWeapon:
			return UnityEngine.Random.Range(0.6f, 0.7f);
		case EBooster.FateOfTheEarth:
			return UnityEngine.Random.Range(0.8f, 0.9f);
		case EBooster.Martian:
			return UnityEngine.Random.Range(1f, 1.1f);
		case EBooster.HighExplosive:
			return UnityEngine.Random.Range(1.2f, 1.3f);
		case EBooster.Bizarre:
			return UnityEngine.Random.Range(1.4f, 1.5f);
		case EBooster.Mystery:
			return UnityEngine.Random.Range(1.6f, 1.7f);
		case EBooster.PrincessRemedy:
			return UnityEngine.Random.Range(1.8f, 1.9f);
		default:
			return UnityEngine.Random.Range(0f, 0.1f);
		}
	}

	/// <summary>
	/// Under ExecuteInEditMode this also runs in the editor, so toggling the flag reprices the
	/// stored data without entering play mode.
	/// </summary>
	private void Update()
	{
		if(_overwriteValues)
		{
			for(int i = 0; i < cards.Length; i++)
			{
				CardObj card = cards[i];
				// Common and uncommon cards take their inspector values. Every other rarity gets a
				// base of 1000.
				switch(card.rarity)
				{
				case CardRarity.common:
					card.value = _commonValue;
					break;
				case CardRarity.uncommon:
					card.value = _uncommonValue;
					break;
				default:
					card.value = 1000;
					break;
				}
				// The array index is used as the card id. An uncommon card at 100 with a markup of
				// 0.25 becomes 100 + 25 = 125.
				card.value += Mathf.RoundToInt(card.value * Additive(i));
			}
			// Clearing the flag limits repricing to one pass per toggle. Otherwise every frame
			// would compound the value with fresh random markups.
			_overwriteValues = false;
		}
	}
}
