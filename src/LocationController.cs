/*
 * Awake registers the controller as the static Instance and hides the container. Busy is true
 * during the opening fade-in, while a conversation plays, and from the start of Transfer on; Room
 * ignores clicks while it holds. Play advances the conversation's Proceed enumerator one step at a
 * time, showing each step and waiting for a click or a Yes/No answer before the next.
 */
using UnityEngine;
using System.Collections;

// The location screen: plays conversations line by line in its ConversationContainer and leaves for other screens.
public class LocationController : MonoBehaviour
{
	[System.Serializable]
	public class Voice
	{
		public string Character;
		public Conversation.TalkSize Size;
	}

	[SerializeField]
	private ConversationContainer _container;
	[SerializeField]
	private Voice[] _voices;

	public static LocationController Instance { get; private set; }

	private bool pause;
	private bool conversing;

	public bool Busy { get { return pause || conversing; } }

	private void Awake()
	{
		Instance = this;
		_container.Hide();
	}

	private void Start()
	{
		pause = true;
		// pause clears only in the fader's callback, so input waits until the fade-in finishes.
		Camera.main.GetComponent<CameraFader>().FadeIn(() => pause = false);
	}

	public Conversation.TalkSize GetVoice(string character)
	{
		foreach (Voice voice in _voices)
		{
			if (voice.Character == character)
				return voice.Size;
		}
		return Conversation.TalkSize.Neutral;
	}

	public void Converse(Conversation conversation)
	{
		StartCoroutine(Play(conversation));
	}

	private IEnumerator Play(Conversation conversation)
	{
		conversing = true;
		IEnumerator fadeIn = _container.FadeIn();
		// Drives the fade-in by hand, one MoveNext a frame, so whatever it yields is not waited
		// on.
		while (fadeIn.MoveNext())
			yield return null;
		_container.Text.gameObject.SetActive(true);

		IEnumerator steps = conversation.Proceed();
		while (steps.MoveNext())
		{
			Show(conversation);

			if (conversation.Action == Conversation.PlayerAction.Ok)
			{
				// Yields before the first check, so a release in the frame that showed the line
				// does not skip it.
				do yield return null;
				while (!Input.GetMouseButtonUp(0));
			}
			else if (conversation.Action == Conversation.PlayerAction.YesNo)
			{
				_container.Yes.gameObject.SetActive(true);
				_container.No.gameObject.SetActive(true);
				GameObject answer = null;
				while (answer != _container.Yes.gameObject && answer != _container.No.gameObject)
				{
					yield return null;
					answer = Clicked();
				}
				// Yes stores 1 and No stores 0, set before the next step runs.
				conversation.Answer = answer == _container.Yes.gameObject ? 1 : 0;
				_container.Yes.gameObject.SetActive(false);
				_container.No.gameObject.SetActive(false);
			}
		}

		// Freeze ends here with the container shown and conversing still true, so Busy stays true
		// and Room takes no further clicks.
		if (conversation.Action == Conversation.PlayerAction.Freeze)
			yield break;
		_container.Hide();
		conversing = false;
	}

	private void Show(Conversation conversation)
	{
		string text = Fetcher.Text[conversation.TextID];
		_container.Text.Text = conversation.TextMode == Conversation.TextAction.Append ? _container.Text.Text + text : text;

		_container.Actor.renderer.sharedMaterial.name = conversation.Character;
		_container.Actor.CurrentFrame = conversation.Image;
		_container.Actor.GetComponent<MeshRenderer>().enabled = true;
		_container.UpdateName();

		bool thinking = conversation.ThinkingAbout.HasValue;
		_container.ThinkBubble.SetActive(thinking);
		_container.ThinkBubbleIcon.GetComponent<MeshRenderer>().enabled = thinking;
		if (thinking)
			_container.ThinkBubbleIcon.CurrentFrame = conversation.ThinkingAbout.Value;

		Sounds.Play("Location_Talk_" + conversation.TalkSound);
	}

	private GameObject Clicked()
	{
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only a release this frame that hits a collider within 100 units counts; anything else
		// returns null and the Yes/No loop keeps waiting.
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hitInfo, 100))
			return hitInfo.collider.gameObject;
		return null;
	}

	public IEnumerator Transfer(string scene)
	{
		pause = true;
		bool isFading = true;
		// The scene loads only after the fade-out callback clears isFading; pause stays true until
		// the screen is left.
		Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);

		while (isFading)
		{
			yield return null;
		}

		Services.LoadLevel(scene);
	}
}
