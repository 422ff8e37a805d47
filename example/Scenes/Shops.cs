/*
 * Builders for the card shop and the board shop, plus the list, slider, drop box and sort button
 * helpers that the card screens also use. The card shop places two nine-card lists with their
 * sliders and drop boxes left and right of centre. The board shop fills a private nested Entry
 * array with board indices, prices and text ids by reflection.
 */
using System;
using UnityEngine;
using UnityEngine.Hosting;

// The card shop (the library and the shop side by side, a card dragged across to buy it) and the board shop.
public static partial class Screens
{
	public static void RegisterShops()
	{
		Engine.RegisterScene("Card Shop", CardShop);
		Engine.RegisterScene("Board Shop", BoardShop);
	}

	// The board index and price of each board for sale, named Boards_bN (board 0 is every player's, board 6 a reward).
	private static readonly int[,] BoardsForSale = { { 1, 250 }, { 2, 500 }, { 3, 750 }, { 4, 1000 }, { 5, 1500 }, { 7, 2500 } };

	// Every clickable sits under the screen's root: the controller reads the parent of whatever it hits.
	private static void CardShop()
	{
		Basics();
		GameObject root = Parts.Object("Card Shop");
		CardShopController shop = root.AddComponent<CardShopController>();
		Parts.Set(shop, "_cardData", Parts.CardData);
		Parts.Set(shop, "_library", CardList("Library", root, -9f));
		Parts.Set(shop, "_shop", CardList("Shop", root, 9f));
		// These sliders sit 5.5 right of their lists, whereas the card screens' CardList overload
		// puts them 4.5 right.
		Parts.Set(shop, "_libraryButton", Slider("Library Slider", root, -3.5f));
		Parts.Set(shop, "_shopButton", Slider("Shop Slider", root, 14.5f));
		// Here the drop-box fields get the holder object, with the Drop Area as its child.
		Parts.Set(shop, "_libraryDropBox", DropBox("Library Drop Box", root, -9f));
		Parts.Set(shop, "_shopDropBox", DropBox("Shop Drop Box", root, 9f));
		Parts.Set(shop, "_dragCard", Parts.Card("Dragged", root, 0f, 0f, -0.5f, 0.8f));
		Parts.Set(shop, "_librarySortMode", SortButton("Library Sort Mode", root, -9f));
		Parts.Set(shop, "_shopSortMode", SortButton("Shop Sort Mode", root, 9f));
		Parts.Set(shop, "_goldAmount", Parts.Gold(0f, 8f));
		Parts.Set(shop, "_notification", Parts.Notification());
		Zoom(shop, root, 0f, -6f, -3f);
		Parts.Button("Back", root, 0f, -8f);
	}

	// Card 1..9 in three rows, over a Scroll Area on layer 8 that the wheel scrolls.
	private static GameObject CardList(string name, GameObject parent, float x)
	{
		GameObject list = Parts.Object(name, parent, x, 0f);
		for (int i = 0; i < 9; i++)
		{
			// The cards are named "Card 1" to "Card 9", which Alchemy looks up; i % 3 gives the
			// column and i / 3 the row.
			Parts.Card("Card " + (i + 1), list, -2.5f + 2.5f * (i % 3), 3.5f - 3.5f * (i / 3));
		}
		Parts.Button("Scroll Area", list, 0f, 0f, 1f, 8f, 11f).layer = 8;
		return list;
	}

	private static Transform Slider(string name, GameObject parent, float x)
	{
		GameObject slider = Parts.Object(name, parent, x, 0f);
		Parts.Button("Up", slider, 0f, 6.5f, 0f, 1f, 1f);
		Parts.Button("Down", slider, 0f, -6.5f, 0f, 1f, 1f);
		return Parts.Button("Knob", slider, 0f, 0f, 0f, 1f, 1f).transform;
	}

	private static GameObject DropBox(string name, GameObject parent, float x)
	{
		GameObject box = Parts.Object(name, parent, x, 0f);
		Parts.Button("Drop Area", box, 0f, 0f, -1f, 8f, 11f);
		return box;
	}

	private static MeshText SortButton(string name, GameObject parent, float x)
	{
		MeshText text = Parts.Text(name, parent, x, 7.5f);
		// A 4 by 1 collider makes the sort label clickable.
		text.gameObject.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
		return text;
	}

	private static void BoardShop()
	{
		Basics();
		GameObject root = Parts.Object("Board Shop");
		BoardShopController shop = root.AddComponent<BoardShopController>();
		StaticSprite board = Parts.StaticSprite("Board", root, 0f, 1f);
		board.gameObject.AddComponent<BoxCollider>().size = new Vector3(6f, 4f, 1f);
		Parts.Set(shop, "_board", board);
		// GetNestedType with NonPublic finds Entry only while it stays non-public, and a null type
		// would make Array.CreateInstance throw. The array's element type is Entry, so the array
		// fits the controller's field.
		Type entryType = typeof(BoardShopController).GetNestedType("Entry", System.Reflection.BindingFlags.NonPublic);
		Array entries = Array.CreateInstance(entryType, BoardsForSale.GetLength(0));
		for (int i = 0; i < entries.Length; i++)
		{
			object entry = Activator.CreateInstance(entryType);
			Parts.Set(entry, "BoardIndex", BoardsForSale[i, 0]);
			Parts.Set(entry, "Price", BoardsForSale[i, 1]);
			Parts.Set(entry, "TextId", "Boards_b" + BoardsForSale[i, 0]);
			entries.SetValue(entry, i);
		}
		Parts.Set(shop, "_boardsForSale", entries);
		Parts.Button("Left", root, -5f, 1f);
		Parts.Button("Right", root, 5f, 1f);
		Parts.Set(shop, "_name", Parts.Text("Name", root, 0f, 4f));
		Parts.Set(shop, "_priceNumber", Parts.Text("Price", root, 0f, -2f));
		Parts.Set(shop, "_popup", Parts.Popup());
		Parts.Set(shop, "_backObject", Parts.Button("Back", root, 0f, -9f));
		Parts.Set(shop, "_gold", Parts.Gold(0f, 8f));
		Parts.Set(shop, "_notification", Parts.Notification());
	}
}
