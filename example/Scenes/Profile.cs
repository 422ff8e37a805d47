/*
 * Builders for the create-profile, profile and options scenes: each starts with Basics, adds its
 * controller and binds private fields by name through Parts.Set. Buttons built without a
 * Parts.Set, such as Done, Map or Reset Button, reach no controller field.
 */
using UnityEngine;
using UnityEngine.Hosting;

// The profile screens: creating a profile, the profile with its legendary cards and boards, and the options.
public static partial class Screens
{
	public static void RegisterProfile()
	{
		Engine.RegisterScene("CreateProfile", CreateProfile);
		Engine.RegisterScene("Profile", Profile);
		Engine.RegisterScene("Options", Options);
	}

	private static void CreateProfile()
	{
		Basics();
		SpecialBoosterController controller = Parts.Object("Create Profile").AddComponent<SpecialBoosterController>();
		Parts.Set(controller, "_name", Parts.Text("Name", null, 0f, 3f));
		StaticSprite picture = Parts.StaticSprite("Picture", null, -5f, 0f, 0f, 4, 2);
		// The 3 by 3 collider makes the picture clickable.
		picture.gameObject.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 1f);
		Parts.Set(controller, "_profileSprite", picture);
		Parts.Button("Done", null, 5f, -4f);
	}

	private static void Profile()
	{
		Basics();
		ProfileController controller = Parts.Object("Profile Screen").AddComponent<ProfileController>();
		StaticSprite board = Parts.StaticSprite("Board", null, 8f, 4f, 0f, 4, 2);
		board.gameObject.AddComponent<BoxCollider>().size = new Vector3(3f, 2f, 1f);
		Parts.Set(controller, "_boardSprite", board);
		Parts.Set(controller, "_numBoards", 8);
		Parts.Set(controller, "_profileSprite", Parts.StaticSprite("Portrait", null, -8f, 4f, 0f, 4, 2));
		Parts.Set(controller, "_name", Parts.Text("Name", null, -2f, 5f));
		Parts.Set(controller, "_gold", Parts.Text("Gold", null, -2f, 4f));
		Parts.Set(controller, "_winRatio", Parts.Text("Win Ratio", null, -2f, 3f));
		Parts.Set(controller, "_timePlayed", Parts.Text("Time Played", null, -2f, 2f));
		Card[] cards = new Card[8];
		for (int i = 0; i < cards.Length; i++)
		{
			// Eight cards run from x -10.5 to 10.5, three apart: card 8 sits at -10.5 + 21 = 10.5.
			cards[i] = Parts.Card("Card " + (i + 1), null, -10.5f + 3f * i, -2f);
		}
		Parts.Set(controller, "_cards", cards);
		Parts.Set(controller, "_cardData", Parts.CardData);
		// Inspect sits at z -3 and holds the larger inspected card and its More Info button;
		// unlike the objects Zoom builds, it is not hidden here.
		GameObject inspect = Parts.Object("Inspect", null, 0f, 0f, -3f);
		Parts.Set(controller, "_inspect", inspect);
		Parts.Set(controller, "_inspectCard", Parts.Card("Inspected Card", inspect, 0f, 0.5f, 0f, 1.5f));
		Parts.Set(controller, "_moreInfoObject", Parts.Button("More Info", inspect, 0f, -3.5f));
		Parts.Set(controller, "_notification", Parts.Notification());
		Parts.Set(controller, "_cardInfo", Parts.CardInfo());
		Parts.Button("Map", null, -9f, -6f);
		Parts.Button("Deck Editor", null, -3f, -6f);
		Parts.Button("Help", null, 3f, -6f);
		Parts.Button("Options", null, 9f, -6f);
	}

	private static void Options()
	{
		Basics();
		GameObject music = Parts.Object("MusicPlayer");
		AudioSource source = music.AddComponent<AudioSource>();
		source.loop = true;
		// 22050 samples at 44100 Hz in one channel make a half-second clip for the looping source.
		source.clip = AudioClip.Create("Music", 22050, 1, 44100, false, false);
		// MusicPlayer is added last, so when Unity runs its Awake during AddComponent, the source
		// and its clip are already set.
		music.AddComponent<MusicPlayer>();
		OptionsController controller = Parts.Object("Options Screen").AddComponent<OptionsController>();
		string[] sliders = { "Music", "Sound", "Ambiance", "Speed" };
		for (int i = 0; i < sliders.Length; i++)
		{
			GameObject slider = Parts.Object(sliders[i], null, 0f, 3f - i);
			// Field names are built from the labels: "Music" gives _musicButton and _musicNumber,
			// up to _speedButton and _speedNumber. Slider i sits at y 3 - i.
			Parts.Set(controller, "_" + sliders[i].ToLower() + "Button", Parts.Button("Knob", slider, 0f, 0f, -1f, 1f, 1f));
			Parts.Set(controller, "_" + sliders[i].ToLower() + "Number", Parts.Text("Number", slider, 7.5f, 0f));
		}
		Parts.Set(controller, "_popup", Parts.Popup());
		Parts.Set(controller, "_backButton", Parts.Button("Back", null, -3.3f, -4f));
		Parts.Button("Reset Button", null, 2.2f, -4f);
		Parts.Set(controller, "_deleteSaveData", Parts.Button("Delete Save", null, 7f, -4f));
	}
}
