/*
 * Registers a scene for each location and builds all of them with one builder. The builder creates
 * a LocationController with the conversation box and four voices, a Room component chosen by the
 * location's name with its slots, actions and arrows, and the player's portrait. The clickable
 * parts start hidden and get their colliders from Clickable.
 */
using System;
using UnityEngine;
using UnityEngine.Hosting;

// The location scenes: every ELocation and its second area, with the conversation box, the room and the player's portrait.
public static partial class Screens
{
	public static void RegisterLocations()
	{
		foreach (Conversation.TalkSize size in Enum.GetValues(typeof(Conversation.TalkSize)))
		{
			// One clip name per TalkSize, such as "Location_Talk_Big", is added to Parts.ClipNames
			// once, at registration.
			Parts.ClipNames.Add("Location_Talk_" + size);
		}
		foreach (ELocation location in Enum.GetValues(typeof(ELocation)))
		{
			if (location != ELocation._NUM && location != ELocation.Null)
			{
				// name is a new variable on each pass, so every lambda keeps its own location, and
				// both the scene and its "2" twin build with the plain name.
				string name = location.ToString();
				Engine.RegisterScene(name, () => Location(name));
				Engine.RegisterScene(name + "2", () => Location(name));
			}
		}
	}

	private static void Location(string location)
	{
		Basics();
		LocationController controller = Parts.Object("Location").AddComponent<LocationController>();
		Parts.Set(controller, "_container", ConversationBox());
		Parts.Set(controller, "_voices", new[] { Voice("Bouncer", Conversation.TalkSize.Big), Voice("TheBruiser", Conversation.TalkSize.Big), Voice("LittleDude", Conversation.TalkSize.Small), Voice("TheKid", Conversation.TalkSize.Small) });

		// The type is looked up by the bare location name in Room's assembly. A class of that name
		// deriving from Room is used; otherwise Room itself is.
		Type type = typeof(Room).Assembly.GetType(location);
		GameObject area = Parts.Object("Room");
		Room room = (Room)area.AddComponent(type != null && type.IsSubclassOf(typeof(Room)) ? type : typeof(Room));
		GameObject[] slots = new GameObject[4];
		for (int i = 0; i < slots.Length; i++)
		{
			// Four slots sit at x -6, -2, 2 and 6, each with a 2 by 3 collider.
			slots[i] = Clickable(Parts.StaticSprite("Slot " + (i + 1), area, -6f + 4f * i, 2f, 0f, 8, 8), 2f, 3f).gameObject;
		}
		Parts.Set(room, "_slots", slots);
		Parts.Set(room, "_actions", new[] { Clickable(Parts.StaticSprite("Action 1", area, -1.5f, -1f)), Clickable(Parts.StaticSprite("Action 2", area, 1.5f, -1f)) });
		Parts.Set(room, "_forward", Clickable(Parts.StaticSprite("Forward", area, 9f, 0f)).gameObject);
		Parts.Set(room, "_back", Clickable(Parts.StaticSprite("Back", area, -9f, 0f)).gameObject);
		// The opening conversation goes to the first room built and is then cleared, so later
		// locations start without it.
		Parts.Set(room, "_conversation", OpeningConversation);
		OpeningConversation = null;

		PlayerSprite player = Parts.Object("Player", null, 8f, 5f).AddComponent<PlayerSprite>();
		Parts.Set(player, "_sprite", Parts.StaticSprite("Portrait", player.gameObject, 0f, 0f));
	}

	private static LocationController.Voice Voice(string character, Conversation.TalkSize size)
	{
		return new LocationController.Voice { Character = character, Size = size };
	}

	// A sprite that takes clicks, hidden until the game shows it.
	private static StaticSprite Clickable(StaticSprite sprite, float width = 2f, float height = 1f)
	{
		sprite.gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
		sprite.gameObject.SetActive(false);
		return sprite;
	}

	// The conversation box: it rises into view with the text, the speaker's name plate, Yes and No and the think bubble;
	// the speaker stands beside it.
	private static ConversationContainer ConversationBox()
	{
		GameObject go = Parts.Object("Conversation", null, 0f, -4f);
		ConversationContainer container = go.AddComponent<ConversationContainer>();
		// The box starts 20 units below the container at z 2. The actor is a child of the
		// container, not of the box, so moving the box leaves the actor in place.
		GameObject box = Parts.Object("Box", go, 0f, -20f, 2f);
		Parts.Set(container, "_animateObject", box);
		Parts.Set(container, "_text", Parts.Text("Text", box, 0f, 0f));
		Parts.Set(container, "_name", Parts.Text("Name", Parts.Object("Name Plate", box, -4f, 1.5f), 0f, 0f));
		Parts.Set(container, "_yes", Clickable(Parts.StaticSprite("Yes", box, -2f, -2f, -5f)));
		Parts.Set(container, "_no", Clickable(Parts.StaticSprite("No", box, 2f, -2f, -5f)));
		GameObject bubble = Parts.Object("Think Bubble", box, 4f, 1.5f);
		Parts.Set(container, "_thinkBubble", bubble);
		Parts.Set(container, "_thinkBubbleIcon", Parts.StaticSprite("Icon", bubble, 0f, 0f, 0f, 8, 8));
		Parts.Set(container, "_actor", Parts.StaticSprite("Actor", go, -7f, 1f, 1f, 8, 8));
		return container;
	}
}
