/*
 * Shows a gold amount by writing the integer into one MeshText.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
  [SerializeField]
  private MeshText _amount;

  public void Set(int amount)
  {
    this._amount.Text = amount.ToString();
  }
}
