/*
 * Handles clicks on the title screen after its fade-in. Clicking "Clear Save" resets profile,
 * quests and library, and clicking "Unlock All" unlocks the library and sets gold to 4999. A click
 * that hits nothing fades out and loads Home2 if a profile was created, otherwise CreateProfile.
 */
using UnityEngine;
using System.Collections;

public class TitleController : MonoBehaviour
{
    private bool pause = false;

    private void Start()
    {
        pause = true;
        Camera.main.GetComponent<CameraFader>().FadeIn(() => pause = false);
    }

	private void Update()
    {
        if (pause) return;
        if (ScreenTutorial.IsActive) return;

        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hitInfo, 100))
            {
                Bounce.BounceThis(hitInfo.collider.gameObject);

                if (hitInfo.collider.gameObject.name == "Clear Save")
                {
                    Profile.Reset();
                    Quests.Reset();
                    Library.Reset();
                }
                else if (hitInfo.collider.gameObject.name == "Unlock All")
                {
                    Library.UnlockAll();
                    Profile.Variables["Gold"] = 4999;
                }
            }
            else
            {
                // ProfileCreated is set to 100 when the profile screen's Done transfer runs; below
                // that the player is sent to create one.
                if (Profile.Variables["ProfileCreated"] >= 100)
                {
                    StartCoroutine(Transfer("Home2"));
                }
                else
                {
                    StartCoroutine(Transfer("CreateProfile"));
                }
            }
        }
	}

    public IEnumerator Transfer(string location)
    {
        // pause stays set after the fade, so further clicks cannot start a second transfer.
        pause = true;
        bool isFading = true;
        Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);

        while (isFading)
        {
            yield return null;
        }

        Services.LoadLevel(location);
    }
}
