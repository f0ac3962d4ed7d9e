/*
 * Keeps a fixed pool of coin objects, built once in Init and reused by position, while field items
 * are instantiated fresh on every drop.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropManager : MonoSingleton<DropManager> {

	private const int MAX_POOL_COUNT = 20;

	public GameObject coinPrefab;
	public GameObject[] fieldItemPrefabs;

	private List<BaseDropItem> coinList;
	public override void Init ()
	{
		base.Init();

		coinList = new List<BaseDropItem>();



		// Builds MAX_POOL_COUNT (20) coins under this object, all inactive; a coin counts as free
		// while its GameObject is inactive.
		for(int i=0; i< MAX_POOL_COUNT; ++i)
		{
			GameObject coin = Instantiate(coinPrefab) as GameObject;
			coin.transform.parent = transform;

			coin.SetActive(false);
			coinList.Add(coin.GetComponent<BaseDropItem>());
		}
	}

	void Update()
	{
	}

	public void DropCoin(Vector3 pos, int count)
	{
		int countResult = 0;
		// Takes free coins in list order and stops after count of them. If fewer are free, only
		// those drop. A count of 0 or less never matches, so every free coin is used.
		foreach(BaseDropItem coin in coinList)
		{
			if(coin.gameObject.activeSelf == false)
			{
				coin.transform.position = pos;
				coin.VirtualCreate();

				countResult ++;

				if(count == countResult)
				{
					break;
				}
			}
		}
	}

	public GameObject DropFieldItem(Vector3 pos, MagicItem.MAGIC_ITEM_TYPE type)
	{
		Debug.Log("drop");
		// The enum value indexes fieldItemPrefabs directly, so the array order must follow
		// MAGIC_ITEM_TYPE.
		GameObject item = Instantiate(fieldItemPrefabs[(int)type]
		                              , pos,
		                              Quaternion.identity)  as GameObject;

		item.GetComponent<BaseDropItem>().VirtualCreate();
		return item;
	}

}
