using UnityEngine;
using UnityEngine.Hosting;

// The screens of this code, one builder each; every public static Register* method is called at start.
public static partial class Screens
{
	// The conversation a location's Room opens with (the command line's second argument).
	public static string OpeningConversation;

	public static void RegisterTitle()
	{
		Engine.RegisterScene("Intro", Intro);
	}

	// Services, the camera, Sounds, the save icon: what every scene holds before its own controller.
	public static void Basics()
	{
		Parts.Services();
		Parts.Camera();
		Parts.Sounds();
		GameObject saveIcon = Parts.Object("Save Icon", null, 9f, -6f);
		saveIcon.AddComponent<MeshRenderer>().sharedMaterial = Parts.Material("Save Icon");
		saveIcon.AddComponent<SaveIcon>();
	}

	private static void Intro()
	{
		Basics();
		Parts.Object("Title").AddComponent<TitleController>();
		Parts.Button("Clear Save", null, -4f, -5f);
		Parts.Button("Unlock All", null, 4f, -5f);
	}
}
