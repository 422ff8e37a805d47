/*
 * Builders for five card screens, each starting with Basics, adding a controller and handing it
 * objects through Parts.Set. Parts.Set names the controller's private fields as strings, so each
 * name must match its field. Recycle and Alchemy share helpers for the card list with its drop
 * area and slider, the dragged card, hidden particles and the zoom objects. Booster, Legendary and
 * Single build their own layouts.
 */
using UnityEngine;
using UnityEngine.Hosting;

// The card screens: the recycler, alchemy, booster packs, a legendary card and a single card.
public static partial class Screens
{
	public static void RegisterCards()
	{
		Engine.RegisterScene("Recycle", Recycle);
		Engine.RegisterScene("Alchemy", Alchemy);
		Engine.RegisterScene("Booster", Booster);
		Engine.RegisterScene("Legendary", Legendary);
		Engine.RegisterScene("Single", Single);
	}

	// A card list with a drop area in front of it, and its slider beside it.
	private static GameObject CardList(string name, GameObject screen, float x, out Transform sliderButton)
	{
		// This builds on the shop's nine-card list and its Scroll Area. The Drop Area covers the
		// same 8 by 11 area, and the slider goes 4.5 to the right.
		GameObject list = CardList(name, screen, x);
		Parts.Button("Drop Area", list, 0f, 0f, -1f, 8f, 11f);
		sliderButton = Slider(name + " Slider", screen, x + 4.5f);
		return list;
	}

	// The card that follows the mouse and is zoomed to be looked at; it has no collider in the way of a drop area.
	private static Card DragCard(GameObject screen)
	{
		Card card = Parts.Card("Drag Card", screen, 0f, 0f, -3f, 0.8f);
		card.hitbox.enabled = false;
		return card;
	}

	private static GameObject Hidden(GameObject go)
	{
		// Returning its argument lets creation and hiding fit in one expression, and the object
		// stays out of show and Find until the game activates it.
		go.SetActive(false);
		return go;
	}

	private static GameObject Particles(GameObject screen)
	{
		GameObject go = Parts.Object("Particles", screen);
		go.AddComponent<ParticleSystem>();
		// Callers take the ParticleSystem with GetComponent, which finds it even though the object
		// is inactive.
		return Hidden(go);
	}

	// The fader that darkens the screen behind a zoomed card, the card info and its "More Info" button.
	private static void Zoom(Component controller, GameObject screen, float x, float y, float z)
	{
		// The fader sits at z -2, and x, y and z place only the More Info button.
		Parts.Set(controller, "_fader", Hidden(Parts.Object("Fader", screen, 0f, 0f, -2f)));
		Parts.Set(controller, "_cardInfo", Parts.CardInfo());
		Parts.Set(controller, "_moreInfoObject", Hidden(Parts.Button("More Info", screen, x, y, z)));
	}

	private static void Recycle()
	{
		Basics();
		GameObject screen = Parts.Object("Recycle");
		RecycleController recycle = screen.AddComponent<RecycleController>();
		Transform libraryButton, recyclerButton;
		GameObject library = CardList("Library", screen, -9f, out libraryButton);
		GameObject recycler = CardList("Recycler", screen, 2f, out recyclerButton);
		Parts.Set(recycle, "_cardData", Parts.CardData);
		Parts.Set(recycle, "_library", library);
		Parts.Set(recycle, "_recycler", recycler);
		Parts.Set(recycle, "_libraryButton", libraryButton);
		Parts.Set(recycle, "_recyclerButton", recyclerButton);
		// FindChild depends on the overload above naming its area "Drop Area"; the drop-box fields
		// get that area object itself.
		Parts.Set(recycle, "_libraryDropBox", library.transform.FindChild("Drop Area").gameObject);
		Parts.Set(recycle, "_recyclerDropBox", recycler.transform.FindChild("Drop Area").gameObject);
		Parts.Set(recycle, "_dragCard", DragCard(screen));
		Parts.Set(recycle, "_librarySortMode", SortButton("Library Sort Mode", screen, -9f));
		// Unlike the library's, the recycler's sort mode is a plain text with no collider, so it
		// cannot be clicked.
		Parts.Set(recycle, "_recyclerSortMode", Parts.Text("Recycler Sort Mode", screen, 2f, 7.5f));
		Parts.Set(recycle, "_cardNumber", Parts.Text("Counter", screen, 10f, -6.5f));
		Parts.Set(recycle, "_recycleButton", Parts.Button("Recycle", screen, 10f, -5f));
		Parts.Button("Map", screen, 10f, 6f);
		Parts.Set(recycle, "_notification", Parts.Notification());
		Parts.Set(recycle, "_particleEffect", Particles(screen).GetComponent<ParticleSystem>());
		Zoom(recycle, screen, 0f, -6.5f, -4f);
	}

	private static void Alchemy()
	{
		Basics();
		GameObject screen = Parts.Object("Alchemy");
		AlchemyController alchemy = screen.AddComponent<AlchemyController>();
		Transform libraryButton;
		GameObject library = CardList("Library", screen, -7f, out libraryButton);
		for (int i = 0; i < 9; i++)
		{
			// Each highlight copies the local position of one of "Card 1" to "Card 9" from the
			// list, at z -0.5; if the list named its cards otherwise, FindChild would return null
			// here.
			Transform card = library.transform.FindChild("Card " + (i + 1));
			Parts.Object("Highlight " + (i + 1), library, card.localPosition.x, card.localPosition.y, -0.5f);
		}
		Parts.Set(alchemy, "_cardData", Parts.CardData);
		Parts.Set(alchemy, "_library", library);
		Parts.Set(alchemy, "_libraryButton", libraryButton);
		Parts.Set(alchemy, "_libraryDropBox", library.transform.FindChild("Drop Area").gameObject);
		Parts.Set(alchemy, "_dragCard", DragCard(screen));
		Parts.Set(alchemy, "_librarySortMode", SortButton("Library Sort Mode", screen, -7f));
		Parts.Set(alchemy, "_cardA", Slot("Slot A", screen, 2f, 3f));
		Parts.Set(alchemy, "_cardB", Slot("Slot B", screen, 6f, 3f));
		Card result = Slot("Slot Result", screen, 4f, -3f);
		Parts.Set(alchemy, "_cardResult", result);
		// result.transform.parent is the Slot Result object, so the "?" text and the No Card
		// object share the result card's slot.
		Parts.Set(alchemy, "_unknownCard", Parts.Text("Unknown", result.transform.parent.gameObject, 0f, 0f, "?").gameObject);
		Parts.Set(alchemy, "_noCard", Parts.Object("No Card", result.transform.parent.gameObject));
		Parts.Button("Back", screen, 10f, 6f);
		Parts.Set(alchemy, "_notification", Parts.Notification());
		Parts.Set(alchemy, "_particleEffect", Particles(screen).GetComponent<ParticleSystem>());
		Zoom(alchemy, screen, 0f, -6.5f, -4f);
	}

	// A slot holding its card behind a "Drop Area".
	private static Card Slot(string name, GameObject screen, float x, float y)
	{
		GameObject slot = Parts.Object(name, screen, x, y);
		Parts.Button("Drop Area", slot, 0f, 0f, -1f, 2.4f, 3.4f);
		return Parts.Card("Card", slot, 0f, 0f, 0f, 0.9f);
	}

	// The pack lies where the camera of a gift looks (it moves to z 0, so everything clickable is at z 0 or more);
	// the Animation's "Wrapper 0".."Wrapper 4" are where the five cards land.
	private static void Booster()
	{
		Basics();
		GameObject screen = Parts.Object("Booster");
		BoosterController booster = screen.AddComponent<BoosterController>();
		Vector3 pack = new Vector3(-6.3f, -2.8f, 1f);
		Card[] cards = new Card[5];
		// All five cards start stacked at the pack's position.
		for (int i = 0; i < cards.Length; i++)
		{
			cards[i] = Parts.Card("Card " + (i + 1), screen, pack.x, pack.y, pack.z);
		}
		GameObject wrapper = Parts.Object("Wrapper", screen, pack.x, pack.y, 0.5f);
		GameObject animation = Parts.Object("Animation", screen, pack.x, pack.y, pack.z);
		Animation clip = animation.AddComponent<Animation>();
		Engine.SetAnimationLength(clip, 1f);
		// Wrapper 0 to 4 sit at x -5, -2.5, 0, 2.5 and 5 on y 0, while Wrapper 5 to 9 all sit at
		// (0, -5).
		for (int i = 0; i < 10; i++)
		{
			Parts.Object("Wrapper " + i, animation, i < 5 ? 2.5f * (i - 2) : 0f, i < 5 ? 0f : -5f);
		}
		Parts.Set(booster, "_cards", cards);
		Parts.Set(booster, "_wrapper", wrapper);
		Parts.Set(booster, "_animation", clip);
		Parts.Set(booster, "_backButton", Parts.Button("Back", screen, 0f, -8f));
		Parts.Set(booster, "_cardData", Parts.CardData);
		// This fader is at z 6, while the pack lies at z 1 and the zoom fader of the other screens
		// at z -2.
		Parts.Set(booster, "_fader", Hidden(Parts.Object("Fader", screen, 0f, 0f, 6f)));
		Parts.Set(booster, "_wrap", Parts.StaticSprite("Wrap", wrapper, 0f, 0f, 0f, 4, 4));
		Parts.Set(booster, "_gold", Parts.Gold(4f, 4f));
		GameObject text = Parts.Object("Text", screen, 4f, 2f);
		Parts.Set(booster, "_opponentName", Parts.Text("Opponent Name", text, 0f, 0f));
		Parts.Set(booster, "_textContainer", text);
		Parts.Set(booster, "_particleObject", Hidden(Parts.Object("Particles", screen, pack.x, pack.y)));
		Parts.Set(booster, "_cardInfo", Parts.CardInfo());
		// The card info and More Info are set here directly, with the button below the pack at y
		// -8.5, since this screen's fader differs from the one Zoom builds.
		Parts.Set(booster, "_moreInfoObject", Hidden(Parts.Button("More Info", screen, pack.x, -8.5f)));
	}

	private static void Legendary()
	{
		Basics();
		GameObject screen = Parts.Object("Legendary");
		LegendaryController legendary = screen.AddComponent<LegendaryController>();
		Parts.Set(legendary, "_card", Parts.Card("Card", screen, 0f, 0f, 0f, 2f));
		Parts.Set(legendary, "_data", Parts.CardData);
		Parts.Button("Back", screen, 8f, -5f);
	}

	private static void Single()
	{
		Basics();
		GameObject screen = Parts.Object("Single");
		SingleController single = screen.AddComponent<SingleController>();
		// Single gives its controller no card data, unlike Legendary.
		Parts.Set(single, "_card", Parts.Card("Card", screen, 0f, 0f, 0f, 2f));
		Parts.Button("Back", screen, 8f, -5f);
	}
}
