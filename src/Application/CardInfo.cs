/*
 * Fills five MeshText fields from the card data entry picked by a card id, one call per card
 * shown.
 */
using UnityEngine;

// The details of one card: name, rarity, value, game series and flavour.
public class CardInfo : MonoBehaviour
{
  [SerializeField]
  private CardData _cardData;
  [SerializeField]
  private MeshText _name;
  [SerializeField]
  private MeshText _rarity;
  [SerializeField]
  private MeshText _value;
  [SerializeField]
  private MeshText _gameSeries;
  [SerializeField]
  private MeshText _flavor;

  public void SetCard(int cardId)
  {
    // The id indexes _cardData.cards directly.
    CardData.CardObj card = this._cardData.cards[cardId];
    this._name.Text = card.name;
    this._rarity.Text = card.rarity.ToString();
    // The value gets a "g" suffix: 150 shows as "150g".
    this._value.Text = card.value.ToString() + "g";
    this._gameSeries.Text = card.gameSeries;
    this._flavor.Text = card.flavor;
  }
}
