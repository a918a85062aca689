/*
 * Runs the car shop screen. Each frame it reads the selected car index from ShowroomHandler and
 * shows either the buy button with its price, or the select and customize buttons if that car is
 * owned. Coins and ownership are kept in PlayerPrefs.
 */
using UnityEngine;

public class BuyHandler : MonoBehaviour {

	public int playerCoins;
	public UILabel playerCoinsLabel;

	public int[] carPrice;
	public int carIndex;

	ShowroomHandler handler;

	public GameObject selectButton;
	public GameObject customizeButton;
	public GameObject buyThisVehicle;
	public UILabel priceLabel;

	void Awake () {
		handler = FindObjectOfType<ShowroomHandler>();
		// Any car priced at zero or less is marked owned at startup, so it never shows a buy
		// button.
		for(int i = 0; i<carPrice.Length; i++)
		{
			if(carPrice[i] <= 0)
			{
				PlayerPrefs.SetInt("OwnedCarIndex"+i.ToString(), 1);
			}
		}
	}

	void Update()
	{
		playerCoins = PlayerPrefs.GetInt("PlayerCoins");
		playerCoinsLabel.text = playerCoins.ToString();

		carIndex = handler.carIndex;

		// Ownership depends only on whether the key exists; the stored value is never read.
		if(PlayerPrefs.HasKey("OwnedCarIndex"+carIndex.ToString()))
		{
			buyThisVehicle.gameObject.SetActive(false);
			selectButton.SetActive(true);
			customizeButton.SetActive(true);
		}
		else
		{
			buyThisVehicle.gameObject.SetActive(true);
			selectButton.SetActive(false);
			customizeButton.SetActive(false);
			priceLabel.text = "Buy For: "+carPrice[carIndex].ToString();
		}

	}

	public void BuyVehicle()
	{
		// Uses playerCoins as last read by Update. For example, 500 coins and a price of 300 leave
		// 200 and mark the car owned, while a price of 600 changes nothing.
		if(playerCoins >= carPrice[carIndex])
		{
			PlayerPrefs.SetInt("OwnedCarIndex"+carIndex.ToString(), 1);
			PlayerPrefs.SetInt ("PlayerCoins", playerCoins-carPrice[carIndex]);
		}
	}

	public void qwe()
	{

	}

}
