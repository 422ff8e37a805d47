/*
 * Exposes one serialized audio clip through a read-only Clip property.
 */
using UnityEngine;

public class ClipLink : MonoBehaviour
{
  [SerializeField]
  private AudioClip _clip;

  public AudioClip Clip
  {
    get { return _clip; }
  }
}
