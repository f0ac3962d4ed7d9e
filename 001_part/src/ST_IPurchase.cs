/// <summary>
/// 課金の実装
/// </summary>
public interface ST_IPurchase
{
	bool RegisterProductBegin();
	bool RegisterProductEnd();
	bool RegisterProduct_Consumable( string iProductID );
	bool RegisterProduct_NonConsumable( string iProductID );
	bool RegisterProduct_Subscription( string iProductID );
	bool IsPurchase();
	bool IsPurchasingProcess();
	bool RequestPurchase( string iProductID );
	bool RestoreTransactions();
}
