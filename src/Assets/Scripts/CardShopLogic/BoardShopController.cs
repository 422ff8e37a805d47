/*
 * Runs a shop screen that cycles through a serialized list of boards, showing each one's sprite,
 * name and either its price or a sold label, and lets the player buy it with gold after a confirm
 * popup. Input comes from mouse releases raycast against colliders named Left, Right, Board and
 * Back. A shared pause flag blocks input during the fade-in, while the popup is open and during
 * scene transfer.
 */
using UnityEngine;
using System.Collections;

public class BoardShopController : MonoBehaviour {
	[SerializeField] StaticSprite _board;
	[SerializeField] Entry[] _boardsForSale;
	[SerializeField] MeshText _priceNumber;
	[SerializeField] Popup _popup;
	[SerializeField] GameObject _backObject;
	[SerializeField] Gold _gold;
	[SerializeField] Notification _notification;
	[SerializeField] MeshText _name;
	bool pause;
	int _current;
	int numBoards{get{return _boardsForSale.Length;}}
	int current{
		get { return _current; }
		// Wraps by one step only: with 3 boards, 3 becomes 0 and -1 becomes 2. The sprite, name
		// and price label are then refreshed.
		set{
			_current = value;
			if(_current >= numBoards) _current = 0;
			if(_current < 0) _current = numBoards - 1;
			_board.CurrentFrame = _boardsForSale[_current].BoardIndex;
			_name.Text = Fetcher.Text[_boardsForSale[_current].TextId];
			// A stored unlock value of 100 or more means the board is owned, so the sold text
			// replaces the price.
			if(Profile.Variables["UnlockedBoard"+_boardsForSale[current].BoardIndex.ToString()] >= 100) _priceNumber.Text = Fetcher.Text["Misc_Sold"];
			else _priceNumber.Text = _boardsForSale[_current].Price.ToString();
		}
	}

	void Start() {
		pause = true;
		// Input stays paused until the fade-in callback clears the flag.
		Camera.main.GetComponent<CameraFader>().FadeIn(delegate() {
			pause = false;
		});
		current = 0;
		_gold.Set(Profile.Variables["Gold"]);
	}
	void Update() {
		if(pause) return;
		if(ScreenTutorial.IsActive) return;
		if(Input.GetKeyDown(KeyCode.Escape)){
			Sounds.Play("Misc_Menu_Back", soundManager: true);
			StartCoroutine(Transfer(Services.PreviousScene));
			return;
		}
		if(Input.GetMouseButtonDown(0)){
		}
		else if(Input.GetMouseButton(0)){

		}
		else if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a mouse release acts, and only on colliders within 100 units.
			if(Physics.Raycast(ray, out hit, 100f)){
				if(hit.collider.name == "Left"){
					Bounce.BounceThis(hit.collider.gameObject);
					Sounds.Play("Misc_Menu_Forward", soundManager: true);
					current --;
				}else if(hit.collider.name == "Right"){
					Bounce.BounceThis(hit.collider.gameObject);
					Sounds.Play("Misc_Menu_Forward", soundManager: true);
					current ++;
				}else if(hit.collider.name == "Board"){
					// Taps on an owned board do nothing.
					if(Profile.Variables["UnlockedBoard"+_boardsForSale[current].BoardIndex.ToString()] < 100)
					{
						if(Profile.Variables["Gold"] >= _boardsForSale[_current].Price){
							Sounds.Play("Misc_Menu_Forward", soundManager: true);
							Bounce.BounceThis(hit.collider.gameObject);
							StartCoroutine(_popup.ShowPopup(OnHidePopup, "BoardShop_Buy",
								4, "BoardShop_Yes", Buy,
								7, "BoardShop_No", delegate(){},
								null));
							// Stays paused until the popup's callbacks clear the flag.
							pause = true;
						}
						else {
							Sounds.Play("Misc_Unaccepted_Action", soundManager: true);
							_notification.Popup("Error_NoMoney");
						}
					}
				}else if(hit.collider.name == "Back"){
					Sounds.Play("Misc_Menu_Back", soundManager: true);
					Bounce.BounceThis(hit.collider.gameObject);
					StartCoroutine(Transfer(Services.PreviousScene));
				}
			}
		}
	}

	/// <summary>
	/// Saves first, then waits each frame for the fade-out callback before loading the scene.
	/// </summary>
	IEnumerator Transfer(string location){
		Services.Save();
		pause = true;
		bool isFading = true;
		Camera.main.GetComponent<CameraFader>().FadeOut(delegate() {
			isFading = false;
		});
		while(isFading) yield return null;
		Services.LoadLevel(location);
	}
	void Buy(){
		pause = false;
		Sounds.Play("Shop_Buy_Card", soundManager: true);
		// Subtracts the price from the stored gold and shows the result: 500 gold and a price of
		// 120 leaves 380.
		_gold.Set(Profile.Variables["Gold"] -= _boardsForSale[_current].Price);
		Profile.Variables["UnlockedBoard"+_boardsForSale[current].BoardIndex.ToString()] = 100;
		// Assigning the value to itself reruns the setter, so the label switches to the sold text.
		current = current;
	}

	[System.Serializable]
	class Entry{
		public int BoardIndex;
		public int Price;
		public string TextId = "Boards_b0";
	}
	
	public void OnHidePopup(){
		_backObject.SetActive(true);
		pause = false;
	}

}
