/*
 * Drives the on-screen dialogue box. Hide switches off the text, the actor, the yes and no buttons
 * and the thought bubble and clears the text. FadeIn slides the box up into view. UpdateName looks
 * up the speaker's display name from the actor's current material, and ShowName toggles the name
 * plate.
 */
using UnityEngine;
using System.Collections;

public class ConversationContainer : MonoBehaviour
{
	[SerializeField]
	private MeshText _text;
	[SerializeField]
	private StaticSprite _actor;
	[SerializeField]
	private StaticSprite _yes;
	[SerializeField]
	private StaticSprite _no;
	[SerializeField]
	private GameObject _animateObject;
	[SerializeField]
	private MeshText _name;
	[SerializeField]
	private GameObject _thinkBubble;
	[SerializeField]
	private StaticSprite _thinkBubbleIcon;

	public MeshText Text { get { return _text; } }
	public StaticSprite Actor { get { return _actor; } }
	public StaticSprite Yes { get { return _yes; } }
	public StaticSprite No { get { return _no; } }
	public MeshText Name { get { return _name; } }
	public GameObject ThinkBubble { get { return _thinkBubble; } }
	public StaticSprite ThinkBubbleIcon { get { return _thinkBubbleIcon; } }

	public void Hide()
	{
		Text.gameObject.SetActive(false);
		_animateObject.gameObject.SetActive(false);
		Actor.gameObject.SetActive(false);
		Actor.GetComponent<MeshRenderer>().enabled = false;
		Text.Text = string.Empty;
		Yes.gameObject.SetActive(false);
		No.gameObject.SetActive(false);
		ThinkBubble.SetActive(false);
		ThinkBubbleIcon.GetComponent<MeshRenderer>().enabled = false;
	}

	/// <summary>
	/// Moves the box from y -20 to y 0 over 0.6 seconds with a cubic ease-out, advancing by one
	/// frame's delta time on each step.
	/// </summary>
	public IEnumerator FadeIn()
	{
		Sounds.Play("Location_Conversation_Box_Appears");
		Vector3 startPosition = new Vector3(0.0f, -20.0f, 2.0f);
		_animateObject.SetActive(true);
		Actor.gameObject.SetActive(true);
		Vector3 finalDestination = new Vector3(0.0f, 0.0f, 2.0f);
		float counter = 0;
		float time = 0.6f;
		while (counter < time)
		{
			_animateObject.transform.localPosition = Utility.QubicEaseOut(startPosition, finalDestination, counter / time);
			yield return null;
			counter += Time.deltaTime;
		}
		// The loop stops on the last frame before 0.6 seconds, so the position is snapped exactly
		// to the target afterwards.
		_animateObject.transform.localPosition = finalDestination;
	}

	public void ShowName(bool val)
	{
		// A name plate reading HIDE stays off even when val is true.
		if(Name.Text == "HIDE")
			Name.transform.parent.gameObject.SetActive(false);
		else
			Name.transform.parent.gameObject.SetActive(val);
	}

	public void UpdateName()
	{
		// The key comes from the material name with all whitespace removed; for example, a
		// material named Magical Fox looks up Characters_MagicalFox.
		string name = Fetcher.Text["Characters_" + System.Text.RegularExpressions.Regex.Replace(Actor.renderer.sharedMaterial.name, @"\s+", string.Empty)];

		if (name == "HIDE")
			ShowName(false);
		else
		{
			Name.Text = name;
			ShowName(true);
		}
	}
}
