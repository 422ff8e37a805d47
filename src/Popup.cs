/*
 * ShowPopup is a coroutine: it fills the message and both labels from Fetcher's text table, sets
 * each button's sprite frame and shows the box, then checks each frame's click until one lands on
 * a button. It then hides the box, runs the chosen action and calls onHide last.
 */
using UnityEngine;
using System.Collections;

// A message with two buttons; the clicked button's action runs once the popup hides.
public class Popup : MonoBehaviour
{
    public delegate void PopupCallback();

    [SerializeField]
    private GameObject _box;
    [SerializeField]
    private MeshText _message;
    [SerializeField]
    private StaticSprite _firstButton;
    [SerializeField]
    private MeshText _firstLabel;
    [SerializeField]
    private StaticSprite _secondButton;
    [SerializeField]
    private MeshText _secondLabel;

    private void Awake()
    {
        _box.SetActive(false);
    }

    public IEnumerator ShowPopup(PopupCallback onHide, string textId, int firstFrame, string firstLabel, PopupCallback firstAction, int secondFrame, string secondLabel, PopupCallback secondAction, string value = null)
    {
        _message.Text = Fetcher.Text[textId];
        _firstButton.CurrentFrame = firstFrame;
        _firstLabel.Text = Fetcher.Text[firstLabel];
        _secondButton.CurrentFrame = secondFrame;
        _secondLabel.Text = Fetcher.Text[secondLabel];
        _box.SetActive(true);

        PopupCallback chosen = null;
        // Loops while nothing is chosen, so a click elsewhere, or on a button whose action is
        // null, keeps it waiting.
        while (chosen == null)
        {
            // Yields before checking, so a release in the frame the popup opened is not read as a
            // choice.
            yield return null;
            if (Input.GetMouseButtonUp(0))
            {
                RaycastHit hitInfo;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hitInfo, 100))
                {
                    if (hitInfo.collider.gameObject == _firstButton.gameObject)
                    {
                        chosen = firstAction;
                    }
                    else if (hitInfo.collider.gameObject == _secondButton.gameObject)
                    {
                        chosen = secondAction;
                    }
                }
            }
        }

        // Hiding comes before the action, so an action that shows this popup again is not hidden
        // afterwards.
        _box.SetActive(false);
        chosen();
        onHide();
    }
}
