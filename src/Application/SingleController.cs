/*
 * Shows the card picked by the static CardId, counts it in the library collection, then ignores
 * input until the fade-in ends. Escape or clicking "Back" fades out and loads ReturnScene.
 */
using System.Collections;
using UnityEngine;

public class SingleController : MonoBehaviour
{
  [SerializeField]
  private Card _card;
  private bool pause;

  public static int CardId { private get; set; }

  public static string ReturnScene { private get; set; }

  private void Start()
  {
    this._card.SetCard(SingleController.CardId);
    // Each viewing adds one to this card's count.
    ++Library.Collection[SingleController.CardId];
    this.pause = true;
    Camera.main.GetComponent<CameraFader>().FadeIn(() => this.pause = false);
  }

  private void Update()
  {
    if (this.pause || ScreenTutorial.IsActive)
      return;
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      this.Back();
    }
    else
    {
      if (!Input.GetMouseButtonDown(0))
        return;
      RaycastHit hitInfo;
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      if (!Physics.Raycast(ray, out hitInfo, 100f))
        return;
      Bounce.BounceThis(hitInfo.collider.gameObject);
      // Any hit object bounces, but only one named "Back" leaves the scene.
      if (!(hitInfo.collider.name == "Back"))
        return;
      this.Back();
    }
  }

  private void Back()
  {
    Sounds.Play("Misc_Menu_Forward", 1f, 0.0f, true);
    this.StartCoroutine(this.Transfer(SingleController.ReturnScene));
  }

  private IEnumerator Transfer(string location)
  {
    // Setting pause again stops a second Back during the fade-out.
    this.pause = true;
    bool isFading = true;
    Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);
    // Waits one frame at a time until FadeOut's callback clears isFading.
    while (isFading)
      yield return null;
    Services.LoadLevel(location);
  }
}
