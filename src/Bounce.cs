/*
 * BounceThis adds a Bounce to the target, or resets the timer of one already there while keeping
 * the scale it first recorded, so a click mid-bounce does not store an enlarged size; Update then
 * grows and shrinks the object over 0.2 seconds and removes itself.
 */
using UnityEngine;

// A short scale bounce of a clicked object, back to its own scale.
public class Bounce : MonoBehaviour
{
    private static readonly float time = 0.2f;
    private static readonly float size = 0.15f;

    private Vector3 originalScale;
    private float counter;

    public static void BounceThis(GameObject target)
    {
        Bounce bounce = target.GetComponent<Bounce>();
        if (bounce == null)
        {
            bounce = target.AddComponent<Bounce>();
            bounce.originalScale = target.transform.localScale;
        }
        bounce.counter = 0f;
    }

    private void Update()
    {
        counter += Time.deltaTime;
        float fraction = counter / time;
        if (fraction >= 1f)
        {
            transform.localScale = originalScale;
            Destroy(this);
            return;
        }
        // Peaks at fraction 0.5: 1 + 0.15 × 1 = 1.15 times the scale; at 0 and 1 the factor is 1.
        transform.localScale = originalScale * (1f + size * (1f - Mathf.Abs(fraction * 2f - 1f)));
    }
}
