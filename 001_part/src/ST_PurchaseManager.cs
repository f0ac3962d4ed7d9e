/*
 * Wraps a purchase backend behind a singleton and hands each call on to it. Initialize clears the
 * enabled flag and attaches the backend component to this object's game object. Product
 * registration calls pass through whenever a backend exists. Purchase, state and restore calls
 * also need the flag that SetEnabled sets. The flag starts false and Initialize sets it false
 * again, so those calls return false until SetEnabled(true) runs after Initialize. The static
 * events start with empty handlers, so listeners can subscribe with += at any time.
 */
using UnityEngine;
using System;

//---------------------------------------------------------------------------------
public class ST_PurchaseManager : ST_Singleton< ST_PurchaseManager >
{
	//use: ST_PurchaseManager.RequestSucceededEvent += _RequestSucceededHandler;
	public static ST_Event< string > RequestSucceededEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.PurchaseSucceededEvent += _PurchaseSucceededHandler;
	public static ST_Event< string > PurchaseSucceededEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.PurchaseCancelledEvent += _PurchaseCancelledHandler;
	public static ST_Event< string > PurchaseCancelledEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.PurchaseRefundedEvent += _PurchaseRefundedHandler;
	public static ST_Event< string > PurchaseRefundedEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.PurchaseFailedEvent += _PurchaseFailedHandler;
	public static ST_Event< string > PurchaseFailedEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.PurchaseRestoredEvent += _PurchaseRestoredHandler;
	public static ST_Event< string > PurchaseRestoredEvent = new ST_Event< string >( ( iProductID ) =>
	{} );
	//use: ST_PurchaseManager.RestoreTransactionSucceededEvent += _RestoreTransactionSucceededHandler;
	public static ST_Event RestoreTransactionSucceededEvent = new ST_Event( () =>
	{} );
	//use: ST_PurchaseManager.RestoreTransactionFailedEvent += _RestoreTransactionFailedHandler;
	public static ST_Event RestoreTransactionFailedEvent = new ST_Event( () =>
	{} );

	//---------------------------------------------------------------------------------
	bool mIs = false;
	/// <summary>
	/// Stays null until Initialize runs, and every method checks it before calling the backend.
	/// </summary>
	ST_IPurchase mPurchase = null;

	//---------------------------------------------------------------------------------
	[Serializable]
	public class Parameters
	{
	}

	//------------------------------------------------------------------------------
	public void SetEnabled( bool iIs )
	{
		// Only gates the purchase-side calls that go through Is(); registration ignores this flag.
		mIs = iIs;
	}

	//---------------------------------------------------------------------------------
	public void Start()
	{
		Debug.Log( "ST_PurchaseManager start" );
	}

	//---------------------------------------------------------------------------------
	public bool Is()
	{
		// Both conditions are needed: SetEnabled(true) with no backend attached still gives false,
		// as does an attached backend while disabled.
		return mIs && mPurchase != null;
	}

	//------------------------------------------------------------------------------
	public bool RegisterProductBegin()
	{
		if ( mPurchase != null )
		{
			// Registration checks only the backend, not the enabled flag, so products can be
			// registered while purchasing is still disabled.
			return mPurchase.RegisterProductBegin();
		}

		// With no backend the registration is reported as failed, and nothing is stored to be
		// replayed later.
		return false;
	}

	//------------------------------------------------------------------------------
	public bool RegisterProductEnd()
	{
		if ( mPurchase != null )
		{
			return mPurchase.RegisterProductEnd();
		}

		return false;
	}

	//------------------------------------------------------------------------------
	public bool RegisterProduct_Consumable( string iProductID )
	{
		if ( mPurchase != null )
		{
			return mPurchase.RegisterProduct_Consumable( iProductID );
		}

		return false;
	}

	//------------------------------------------------------------------------------
	public bool RegisterProduct_NonConsumable( string iProductID )
	{
		if ( mPurchase != null )
		{
			return mPurchase.RegisterProduct_NonConsumable( iProductID );
		}

		return false;
	}

	//------------------------------------------------------------------------------
	public bool RegisterProduct_Subscription( string iProductID )
	{
		if ( mPurchase != null )
		{
			return mPurchase.RegisterProduct_Subscription( iProductID );
		}

		return false;
	}

	//---------------------------------------------------------------------------------
	public bool IsPurchase()
	{
		// The && short-circuits, so mPurchase is never dereferenced when Is() has already found it
		// null.
		return Is() && mPurchase.IsPurchase();
	}

	//---------------------------------------------------------------------------------
	public bool IsPurchasingProcess()
	{
		return Is() && mPurchase.IsPurchasingProcess();
	}

	//---------------------------------------------------------------------------------
	public bool RequestPurchase( string iProductID )
	{
		// Returns false both when disabled and when the backend refuses the request, so callers
		// cannot tell these cases apart from the result alone.
		return Is() && mPurchase.RequestPurchase( iProductID );
	}

	//---------------------------------------------------------------------------------
	public bool RestoreTransactions()
	{
		return Is() && mPurchase.RestoreTransactions();
	}

	//---------------------------------------------------------------------------------
	protected override void Initialize()
	{
		// Starts disabled after every initialization, even if SetEnabled(true) was called earlier.
		mIs = false;
		mPurchase = null;

		// The Android implementation is attached on every platform, and it lives on the same game
		// object as this manager.
		mPurchase = gameObject.AddComponent< ST_Purchase_Android >();
	}
}
//---------------------------------------------------------------------------------
