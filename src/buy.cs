/*
 * Holds a purchasable item's inspector-set name, price and number, along with fixed lists of food,
 * weapon and other item names; Start and Update do nothing.
 */
using UnityEngine;

namespace Yandere
{
	public class buy : MonoBehaviour
	{
		public string itemName;
		public int price;
		public int no;

		/// <summary>
		/// The lists are private and built per instance, so only this class can read them.
		/// </summary>
		string[] foods={
			"Cola",
			"water_bottle",
			"Cake",
			"Donuts",
			"Hambuger",
			"HamEgg",
			"IceCream",
			"Milk",
			"Waffle",
			"conserv",
			"fish",
			"Cauldron",
			"Pumpkin",
			"medicine"
		};
		
		string[] weapons={
			"Sword",
			"chair",
			"Knife",
			"Axe",
			"Bat",
			"tacticKnife",
			"katana",
			"M4_Rifle",
			"Pistol",
			"Broom",
			"Rock",
			"Neko01",
			"Neko02",
			"lowball",
			"Lighter",
			"Mine",
			"BigMine",
			"TimeBomb",
			"BigTimeBomb",
			"RocketLauncher",
			"trashbox",
			"syringe",
			"Anbumask",
			"shield",
			"cart"
		};
		
		string[] items={
			"vaulting horse",
			"item"
			
		};

		void Start ()
		{
			
		}
		
		void Update ()
		{
			
		}
	}
}
