using UnityEngine;

/// <summary>
/// The store panel UiPanelManager.ShowStorePanel makes: one row per product of Products, each
/// with a buy button that asks Products for the purchase.
/// </summary>
public class StorePanel : MonoBehaviour {

	public GameObject itemPrefab;
	public UIGrid grid;

	void Start () {
		foreach( Product product in ST_Singleton<Products>.GetInstance().GetProducts() )
		{
			GameObject ob = Instantiate(itemPrefab) as GameObject;
			ob.transform.parent = grid.transform;
			ob.transform.localScale = Vector3.one;
			ob.name = product.ID;
			ob.transform.FindChild("Label").GetComponent<UILabel>().text = product.GetName();
			ob.transform.FindChild("Count").GetComponent<UILabel>().text = product.Count.ToString();
			string id = product.ID;
			EventDelegate.Add(ob.transform.FindChild("BuyButton").GetComponent<UIButton>().onClick, delegate { Products.RequestPurchase(id); });
		}
		grid.repositionNow = true;
	}
}
