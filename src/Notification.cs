/*
 * Popup looks up the text for a key, shows the box and starts a countdown from _showTime; Update
 * hides the box when it runs out, and a new Popup during display restarts the count.
 */
using UnityEngine;

// A message shown for a few seconds.
public class Notification : MonoBehaviour
{
    [SerializeField]
    private GameObject _box;
    [SerializeField]
    private MeshText _text;
    [SerializeField]
    private float _showTime = 2f;

    private float counter;

    private void Awake()
    {
        _box.SetActive(false);
    }

    public void Popup(string textId)
    {
        _text.Text = Fetcher.Text[textId];
        _box.SetActive(true);
        counter = _showTime;
    }

    private void Update()
    {
        if (counter <= 0f) return;

        counter -= Time.deltaTime;
        if (counter <= 0f)
        {
            _box.SetActive(false);
        }
    }
}
