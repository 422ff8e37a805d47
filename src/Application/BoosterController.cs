/*
 * Runs the reward screen shown after a match. Callers set the static properties before loading the
 * scene. Awake credits GoldReward to the profile and sets the opponent's name. Start lays out the
 * screen and, after the camera fade-in, starts Behavior and GoldCount. When BoosterReward is set,
 * Behavior waits for a click, draws random cards from that pack and adds each to
 * Library.Collection. It then animates the cards along child transforms of the animation and loops
 * on input, zooming clicked cards, until Back fades out and loads ReturnScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoosterController : MonoBehaviour
{
  [SerializeField]
  private Card[] _cards;
  [SerializeField]
  private GameObject _wrapper;
  [SerializeField]
  private Animation _animation;
  [SerializeField]
  private GameObject _backButton;
  [SerializeField]
  private CardData _cardData;
  [SerializeField]
  private GameObject _fader;
  [SerializeField]
  private StaticSprite _wrap;
  [SerializeField]
  private Gold _gold;
  [SerializeField]
  private MeshText _opponentName;
  [SerializeField]
  private GameObject _textContainer;
  [SerializeField]
  private GameObject _particleObject;
  [SerializeField]
  private int _rareChanceOneIn = 15;
  [SerializeField]
  private CardInfo _cardInfo;
  [SerializeField]
  private GameObject _moreInfoObject;
  public static string ReturnScene { private get; set; }
  public static EBooster? BoosterReward { private get; set; }
  public static int GoldReward { private get; set; }
  public static string OpponentName { private get; set; }

  public static BoosterController.EMode Mode { private get; set; }

  private void Awake()
  {
    if (string.IsNullOrEmpty(BoosterController.OpponentName))
      this._opponentName.Text = "Card King";
    else
      this._opponentName.Text = Fetcher.Text["Characters_" + BoosterController.OpponentName];
    this._backButton.SetActive(false);
    // Gold is added here whatever the Mode is; GoldCount only animates the number on screen.
    Profile.Variables["Gold"] += BoosterController.GoldReward;
  }

  private void Start()
  {
    if (BoosterController.BoosterReward.HasValue)
    {
      // The booster's enum value doubles as the wrapper sprite's frame index, so the enum order
      // must match the sprite frames.
      this._wrap.CurrentFrame = (int) BoosterController.BoosterReward.Value;
    }
    else
    {
      // Without a booster, the gold counter moves to x = -4.3 and the wrapper and cards are
      // hidden, leaving a gold-only screen.
      Vector3 localPosition = this._gold.gameObject.transform.localPosition;
      localPosition.x = -4.3f;
      this._gold.gameObject.transform.localPosition = localPosition;
      this._wrap.gameObject.SetActive(false);
      for (int index = 0; index < this._cards.Length; ++index)
        this._cards[index].gameObject.SetActive(false);
    }
    if (BoosterController.Mode == BoosterController.EMode.Gift)
    {
      this._gold.gameObject.SetActive(false);
      this._textContainer.SetActive(false);
      Camera.main.transform.localPosition = new Vector3(-6.295453f, -2.826193f, 0.0f);
    }
    this._gold.Set(0);
    // Both coroutines start only once the fade-in completes, so no clicks are read while the
    // screen is dark.
    Camera.main.GetComponent<CameraFader>().FadeIn(() =>
    {
      this.StartCoroutine(this.Behavior());
      this.StartCoroutine(this.GoldCount());
    });
  }

  /// <summary>
  /// Finds the booster entry matching pack. It then keeps its ids whose card rarity equals rarity
  /// and appends count picks, drawn with replacement, so the same id can appear twice.
  /// </summary>
  private static void RandomCards(CardData data, EBooster pack, CardData.CardRarity rarity, int count, List<int> appendTo)
  {
    int[] packCards = null;
    foreach (CardData.BoosterData booster in data.boosters)
    {
      if (booster.booster == pack)
      {
        packCards = booster.cards;
        break;
      }
    }
    if (packCards == null)
      Debug.LogError("Could not find " + pack.ToString() + " in booster data.");
    List<int> candidates = new List<int>(packCards);
    candidates.RemoveAll(id => data.cards[id].rarity != rarity);
    for (int index = 0; index < count; ++index)
      appendTo.Add(candidates[UnityEngine.Random.Range(0, candidates.Count)]);
  }

  private IEnumerator GoldCount()
  {
    if (BoosterController.GoldReward > 0 && BoosterController.Mode == BoosterController.EMode.Reward)
    {
      AudioSource s = Sounds.Play("Reward_Cash_Counting_Up", true, 1f, 0.0f);
      this._gold.Set(0);
      float counter = 0.0f;
      // With GoldReward 200, after 0.25 s the fraction is 0.5 and 100 is shown. The Set after the
      // loop puts the exact total up, because the last frame usually stops short of 0.5 s.
      float time = 0.5f;
      while (counter < time)
      {
        float fraction = counter / time;
        this._gold.Set((int) (BoosterController.GoldReward * fraction));
        yield return null;
        counter += UnityEngine.Time.deltaTime;
      }
      this._gold.Set(BoosterController.GoldReward);
      s.Stop();
      Sounds.Play("Reward_Cash_End_Of_Count", 1f, 0.0f, true);
    }
  }

  private IEnumerator Behavior()
  {
    if (BoosterController.BoosterReward.HasValue)
    {
      while (!Input.GetMouseButtonUp(0))
        yield return null;
      List<int> cards = new List<int>();
      List<int> rares = new List<int>();
      // Three commons and two uncommons fill cards (indices 0 to 4), and five rares fill rares,
      // giving each slot i one normal and one rare candidate. This requires _cards to have at most
      // five entries.
      BoosterController.RandomCards(this._cardData, BoosterController.BoosterReward.Value, CardData.CardRarity.common, 3, cards);
      BoosterController.RandomCards(this._cardData, BoosterController.BoosterReward.Value, CardData.CardRarity.uncommon, 2, cards);
      BoosterController.RandomCards(this._cardData, BoosterController.BoosterReward.Value, CardData.CardRarity.rare, 5, rares);
      for (int i = 0; i < this._cards.Length; ++i)
      {
        this._cards[i].skipUpdate = true;
        int cardId;
        // Each slot turns rare on its own with odds of 1 in _rareChanceOneIn: at the default 15,
        // Random.Range(0, 15) returns 0 to 14 and only 0 takes the rare id.
        if (UnityEngine.Random.Range(0, this._rareChanceOneIn) == 0)
        {
          this._cards[i].cardID = cardId = rares[i];
          this._cards[i].SetCard(cardId);
          ++Library.Collection[rares[i]];
        }
        else
        {
          this._cards[i].cardID = cardId = cards[i];
          this._cards[i].SetCard(cardId);
          ++Library.Collection[cards[i]];
        }
      }
      this._particleObject.SetActive(true);
      Sounds.Play("Reward_Booster_Opens", 1f, 0.0f, true);
      this._wrapper.SetActive(false);
      float counter = 0.0f;
      while (counter < 1.35f)
      {
        yield return null;
        counter += UnityEngine.Time.deltaTime;
      }
      // Card i follows the child named "Wrapper i". Each frame it copies that child's rotation and
      // position, keeping its own z, for as long as the animation plays.
      Transform[] animationTargets = new Transform[10];
      for (int index = 0; index < 10; ++index)
        animationTargets[index] = this._animation.transform.FindChild("Wrapper " + index.ToString());
      this._animation.Play();
      while (this._animation.isPlaying)
      {
        for (int index = 0; index < this._cards.Length; ++index)
        {
          Vector3 position = animationTargets[index].transform.position;
          position.z = this._cards[index].transform.position.z;
          this._cards[index].transform.position = position;
          this._cards[index].transform.rotation = animationTargets[index].transform.rotation;
        }
        yield return null;
      }
    }
    this._backButton.SetActive(true);
    while (true)
    {
      if (Input.GetKeyDown(KeyCode.Escape))
      {
        this.Back();
        break;
      }
      if (Input.GetMouseButtonUp(0))
      {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo, 100f))
        {
          if (hitInfo.collider.gameObject == this._backButton)
          {
            Bounce.BounceThis(hitInfo.collider.gameObject);
            this.Back();
            break;
          }
          // A clicked card is zoomed: its transform is saved, then placed before the camera at z
          // 5, scaled to 3.5 and unrotated, with the fader centred on the camera.
          if (hitInfo.collider.gameObject.name.Contains("Card "))
          {
            Card card = hitInfo.collider.gameObject.GetComponent<Card>();
            Sounds.Play("Gameplay_Card_Picking", 1f, 0.0f, true);
            this._fader.SetActive(true);
            this._fader.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, this._fader.transform.position.z);
            Transform cardT = hitInfo.collider.gameObject.transform;
            Vector3 position = cardT.position;
            Vector3 localScale = cardT.localScale;
            Quaternion rotation = cardT.rotation;
            cardT.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 5f);
            cardT.localScale = new Vector3(3.5f, 3.5f, 3.5f);
            cardT.rotation = Quaternion.identity;
            // Waiting one frame keeps the mouse-up that opened the zoom from being read again by
            // the inner loop, which would close it at once.
            yield return null;
            this._moreInfoObject.SetActive(true);
            // Each later click either hits "More Info", which opens the detail panel and keeps the
            // card zoomed, or anything else, which closes the zoom and restores the saved
            // transform.
            while (true)
            {
              while (!Input.GetMouseButtonUp(0))
                yield return null;
              ray = Camera.main.ScreenPointToRay(Input.mousePosition);
              if (Physics.Raycast(ray, out hitInfo, 100f) && hitInfo.collider.gameObject.name == "More Info")
              {
                this._cardInfo.gameObject.SetActive(true);
                this._moreInfoObject.SetActive(false);
                this._cardInfo.SetCard(card.cardID);
                yield return null;
              }
              else
                break;
            }
            this._cardInfo.gameObject.SetActive(false);
            this._moreInfoObject.SetActive(false);
            Sounds.Play("Gameplay_Card_Drawing", 1f, 0.0f, true);
            Sounds.Play("Gameplay_Card_Drawing", 1f, 0.0f, true);
            this._fader.SetActive(false);
            cardT.position = position;
            cardT.localScale = localScale;
            cardT.rotation = rotation;
          }
        }
      }
      yield return null;
    }
  }

  private void Back()
  {
    Sounds.Play("Misc_Menu_Forward", 1f, 0.0f, true);
    // The fallback is stored, so later Back calls reuse "Map" without warning again.
    if (string.IsNullOrEmpty(BoosterController.ReturnScene))
    {
      Debug.LogWarning("No return scene was set in the booster controller. Sending player to the map.");
      BoosterController.ReturnScene = "Map";
    }
    this.StartCoroutine(this.Transfer(BoosterController.ReturnScene));
  }

  /// <summary>
  /// Polls a local flag that the fade-out callback clears, so the level loads only after the fade
  /// has finished.
  /// </summary>
  public IEnumerator Transfer(string location)
  {
    bool isFading = true;
    Camera.main.GetComponent<CameraFader>().FadeOut(() => isFading = false);
    while (isFading)
      yield return null;
    Services.LoadLevel(location);
  }

  public enum EMode
  {
    Reward,
    Gift,
  }
}
