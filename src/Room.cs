/*
 * Awake registers the room as Current and makes one icon entry per slot; Start plays the opening
 * conversation if one is named. Character fills or empties a slot and Arrows sets the arrow
 * callbacks. Each click while LocationController is not Busy bounces what it hit, picks the
 * callback of an arrow or action button, makes the clicked slot's icon the selection and shows its
 * two actions, then runs the callback.
 */
using UnityEngine;

// An area of a location: the characters in its slots with their actions, the arrows to the next areas, and its opening conversation.
public class Room : MonoBehaviour
{
	public delegate void Callback();

	public class Icon
	{
		public enum EHighlight { None }

		public ECharacter Character { get; private set; }
		public EAction Action { get; private set; }
		public Callback Callback { get; private set; }
		public EAction SecondAction { get; private set; }
		public Callback SecondCallback { get; private set; }
		public EHighlight Highlight { get; private set; }

		public Icon(ECharacter character, EAction action, Callback callback, EAction secondAction = EAction.Null, Callback secondCallback = null, EHighlight highlight = EHighlight.None)
		{
			Character = character;
			Action = action;
			Callback = callback;
			SecondAction = secondAction;
			SecondCallback = secondCallback;
			Highlight = highlight;
		}
	}

	[SerializeField]
	private GameObject[] _slots;
	[SerializeField]
	private StaticSprite[] _actions;
	[SerializeField]
	private GameObject _forward;
	[SerializeField]
	private GameObject _back;
	[SerializeField]
	private string _conversation;

	public static Room Current { get; private set; }

	private Icon[] icons;
	private Icon selected;
	private Callback forward;
	private Callback back;

	private void Awake()
	{
		Current = this;
		icons = new Icon[_slots.Length];
	}

	private void Start()
	{
		if (!string.IsNullOrEmpty(_conversation))
			Converse(_conversation);
	}

	private void Update()
	{
		if (LocationController.Instance.Busy) return;
		if (!Input.GetMouseButtonUp(0)) return;

		Icon clicked = null;
		Callback callback = null;
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast(ray, out hitInfo, 100))
		{
			GameObject hit = hitInfo.collider.gameObject;
			Bounce.BounceThis(hit);

			// Once a click has run ShowAction, a button is visible only when the selected icon has
			// a non-Null action for it, so selected here is the icon picked on an earlier click.
			if (hit == _forward)
				callback = forward;
			else if (hit == _back)
				callback = back;
			else if (hit == _actions[0].gameObject)
				callback = selected.Callback;
			else if (hit == _actions[1].gameObject)
				callback = selected.SecondCallback;
			for (int i = 0; i < _slots.Length; i++)
			{
				if (hit == _slots[i])
					clicked = icons[i];
			}
		}

		// Any click that misses a slot, including one on an action button or arrow, clears the
		// selection and hides both buttons before the callback runs.
		selected = clicked;
		ShowAction(_actions[0], clicked == null ? EAction.Null : clicked.Action);
		ShowAction(_actions[1], clicked == null ? EAction.Null : clicked.SecondAction);
		if (callback != null)
			callback();
	}

	private void ShowAction(StaticSprite button, EAction action)
	{
		button.gameObject.SetActive(action != EAction.Null);
		button.name = action.ToString();
		// The sprite frame is the action's enum value, and the button is renamed after the action.
		if (action != EAction.Null)
			button.CurrentFrame = (int)action;
	}

	public void Character(int slot, Icon icon = null)
	{
		icons[slot] = icon;
		// A null icon deactivates the slot; otherwise the slot takes the character's name and the
		// frame equal to its enum value.
		_slots[slot].SetActive(icon != null);
		if (icon != null)
		{
			_slots[slot].name = icon.Character.ToString();
			_slots[slot].GetComponent<StaticSprite>().CurrentFrame = (int)icon.Character;
		}
	}

	public void Arrows(Callback forward, Callback back = null, bool showForward = true, bool showBack = false)
	{
		// Callbacks and visibility are set apart, so an arrow can show with a null callback and
		// then do nothing when clicked.
		this.forward = forward;
		this.back = back;
		_forward.SetActive(showForward);
		_back.SetActive(showBack);
	}

	public void Converse(string conversationClass)
	{
		// Type.GetType with a bare name searches only the calling assembly and mscorlib; the type
		// needs a public parameterless constructor, and a type not deriving from Conversation
		// makes the cast throw.
		System.Type type = System.Type.GetType(conversationClass);
		if (type == null)
		{
			Debug.LogError("There is no conversation called " + conversationClass + ".");
			return;
		}
		LocationController.Instance.Converse((Conversation)System.Activator.CreateInstance(type));
	}
}
