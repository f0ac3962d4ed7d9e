/// <summary>
/// Android用課金クラス
/// </summary>
public class ST_Purchase_Android : UnityEngine.MonoBehaviour, ST_ISaveLoad, ST_IPurchase
{
	
	// Aandroid用
	private const string	ACTIVITY_PACKAGE =				"com/example/STFramework/Unity";
	//	アクティビティクラス名
	private const string	ACTIVITY_CLASS_NAME =			"UnityPurchaseActivity";
	//	作った商品情報をstackメモリへ残すために最大数制限する.
	private const int		INFORMATION_MAX =				64;	// Prime数値を推奨(その他は任意)

	
	//	キー
	private const string	KEY =							"STPA";
	
	/// <summary>
	/// Keys under which Load and Save keep the counters. Each record's three fields are stored
	/// under a prefix built from KEY_INFORMATION_FORMAT.
	/// </summary>
	private const string	KEY_PAYLOAD =					"Payload";						//	ペイロード
	private const string	KEY_INTERSTITIAL_PAYLOAD =		"InterstitialPayload";			//	Interstitialペイロード
	private const string	KEY_INFORMATION_COUNT =			"InformationCount";				//	インフォメーションカウント
	private const string	KEY_INFORMATION_INDEX =			"InformationIndex";				//	インフォメーションインデックス
	/// <summary>
	/// For record 5 the prefix is "Information_005_". Three digits cover every index below
	/// INFORMATION_MAX.
	/// </summary>
	private const string	KEY_INFORMATION_FORMAT =		"Information_{0:000}_";			//	インフォメーションキーフォーマット
	private const string	KEY_DEVELOPER_PAYLOAD =			"OrderID";						//	Developerペイロード
	private const string	KEY_PRODUCT_ID =				"ProductID";					// 	商品ID
	private const string	KEY_PURCHASE_STATE =			"PurchaseState";				//	支払い状態
	
	// 商品情報コンテキスト
	private struct PurchaseInformation {
		/// <summary>
		/// One record per developer payload seen in a purchase state change. GetInformation and
		/// UpdateInformation match records by DeveloperPayload.
		/// </summary>
		public		string	DeveloperPayload;		// 開発者ペイロード
		public		string	ProductID;				// 商品ID
		public		string	PurchaseState;			// 支払い状態
	}
	//	商品情報
	private PurchaseInformation[]	mInformations;

	/// <summary>
	/// Compared with the "PurchaseState" string that arrives in OnPurchaseStateChange.
	/// </summary>
	private const string	PURCHASE_STATE_PURCHASED =		"PURCHASED";		// 購入処理完了
	private const string	PURCHASE_STATE_CANCELED =		"CANCELED";			// キャンセル
	private const string	PURCHASE_STATE_REFUNDED =		"REFUNDED";			// 返金

	//	初期化済みか
	private bool			mIsInitialize;

	//	アクティビティクラスの参照ポインタ
	private System.IntPtr	mReference_Activity;

    //	ペイロードセットメソッド
	private System.IntPtr	mFunction_SetPayload;
    //	商品クリアメソッド
	private System.IntPtr	mFunction_ClearProducts;
    //	消費型商品登録メソッド
	private System.IntPtr	mFunction_RegisterProduct_InApp;
    //	課金可能か問い合わせメソッド
	private System.IntPtr	mFunction_CheckBillingSupported_InApp;
    //	決済購入メソッド
	private System.IntPtr	mFunction_RequestPurchase_InApp;
    //	商品クエリメソッド
	private System.IntPtr	mFunction_QueryInventory;

	//	設定値
	private ST_JSONParameters	mJSONParameters;

	//	購入可能状態か
	private bool			mIsPurchase;
	//	購入処理中か
	private bool			mIsPurchasingProcess;
	//	復帰処理中か
	private bool			mIsRestoreTransactions;

	//	ペイロード
	private int				mPayload;
	//	インティステシャルペイロード
	private int				mInterstitialPayload;
	//	最大インフォメーション数
	private int				mInformationCount;
	//	現在のインフォメーションインデックス
	private int				mInformationIndex;


	/// <summary>
	/// Restores the counters and records. Each time, the array is recreated with INFORMATION_MAX
	/// slots and only the first mInformationCount are filled. It ends by passing the interstitial
	/// payload to the activity, which needs the reference and method ID from Initialize. Awake
	/// calls Initialize before LoadInformations, so they are set when this runs from there.
	/// </summary>
	void ST_ISaveLoad.Load ( ST_GameData iGameData )
	{
		//	ペイロード
		mPayload		= iGameData.GetInt(KEY_PAYLOAD, 0);
		mInterstitialPayload	= iGameData.GetInt(KEY_INTERSTITIAL_PAYLOAD, 0);
		
		//	インフォメーション情報
		mInformationCount		= iGameData.GetInt(KEY_INFORMATION_COUNT, 0);
		mInformationIndex		= iGameData.GetInt(KEY_INFORMATION_INDEX, 0);
		mInformations			= new PurchaseInformation[INFORMATION_MAX];	//	未登録の何の意味もない
		int		li;
		// Relies on mInformationCount never exceeding INFORMATION_MAX, which AddInformation keeps
		// true.
		for(li = 0; li < mInformationCount; li++)
		{
			string	zKey =	string.Format(KEY_INFORMATION_FORMAT, li);

			mInformations[li].DeveloperPayload	= iGameData.GetString(zKey, KEY_DEVELOPER_PAYLOAD, null);
			mInformations[li].ProductID			= iGameData.GetString(zKey, KEY_PRODUCT_ID, null);
			mInformations[li].PurchaseState		= iGameData.GetString(zKey, KEY_PURCHASE_STATE, null);
		}

		// インタースティシャルペイロードを設定する
		UnityEngine.AndroidJNI.CallVoidMethod(mReference_Activity, mFunction_SetPayload, ST_JNIUtility.MakeParams(mInterstitialPayload));
	}

	/// <summary>
	/// Writes only the first mInformationCount records. Slots beyond the count are not stored.
	/// </summary>
	void ST_ISaveLoad.Save ( ST_GameData iGameData )
	{
		//	ペイロード
		iGameData.SetInt(KEY_PAYLOAD, mPayload);
		iGameData.SetInt(KEY_INTERSTITIAL_PAYLOAD, mInterstitialPayload);

		//	インフォメーション情報
		iGameData.SetInt(KEY_INFORMATION_COUNT, mInformationCount);
		iGameData.SetInt(KEY_INFORMATION_INDEX, mInformationIndex);
		int		li;
		for(li = 0; li < mInformationCount; li++)
		{
			string	zKey =	string.Format(KEY_INFORMATION_FORMAT, li);

			iGameData.SetString(zKey, KEY_DEVELOPER_PAYLOAD, mInformations[li].DeveloperPayload);
			iGameData.SetString(zKey, KEY_PRODUCT_ID, mInformations[li].ProductID);
			iGameData.SetString(zKey, KEY_PURCHASE_STATE, mInformations[li].PurchaseState);
		}
	}

	void ST_ISaveLoad.ResetBegin ( ST_GameData iGameData )
	{
	}

	void ST_ISaveLoad.ResetEnd ( ST_GameData iGameData )
	{
	}

	/// <summary>
	/// 課金プロセスが開始されているかを返す
	/// </summary>
	public bool	IsInitialize ( )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.IsInitialize called. mIsInitialize=" + mIsInitialize);

		return	mIsInitialize;
	}

	/// <summary>
	/// 商品情報登録開始
	/// </summary>
	public bool	RegisterProductBegin	( )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.RegisterProductBegin called.");

		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}


		// 商品IDをクリアする
		UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_ClearProducts,
		                                         ST_JNIUtility.NO_PARAMS);

		// Returns true once the clear call has been made, whatever the activity returned.
		return	true;
	}

	/// <summary>
	/// 商品情報登録完了
	/// </summary>
	public bool	RegisterProductEnd ( )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.RegisterProductEnd called.");

		return	true;
	}

	/// <summary>
	/// 商品情報 消費型登録
	/// </summary>
	public bool	RegisterProduct_Consumable ( string iProductID )
	{
		// Consumable and non-consumable products go through the same activity method. They differ
		// only in the trailing boolean, which is true here and false in
		// RegisterProduct_NonConsumable.
		UnityEngine.Debug.Log("### ST_Purchase_Android.RegisterProduct_Consumable called. iProductID=" + iProductID);

		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}


		// 商品情報を登録する
		UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_RegisterProduct_InApp,
		                                         ST_JNIUtility.MakeParams(iProductID, true));

		return	true;
	}

	/// <summary>
	/// 商品情報 非消費型登録
	/// </summary>
	public bool	RegisterProduct_NonConsumable ( string iProductID )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.RegisterProduct_NonConsumable called. iProductID=" + iProductID);

		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}


		// 商品情報を登録する
		UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_RegisterProduct_InApp,
		                                         ST_JNIUtility.MakeParams(iProductID, false));

		return	true;
	}

	public bool	RegisterProduct_Subscription ( string iProductID )
	{
		// 今回は使わない
		return	false;
	}

	/// <summary>
	/// 課金可能か
	/// </summary>
	public bool	IsPurchase ( )
	{
		// mIsPurchase is first set by the CheckBillingSupported call in Initialize and is
		// overwritten whenever OnBillingSupported arrives.
		UnityEngine.Debug.Log("### ST_Purchase_Android.IsPurchase called. mIsPurchase=" + mIsPurchase);

		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}

		// 購入可能か（商品IDが１つも登録されていない場合はfalseになるので再処理を入れる）
		return	mIsPurchase;
	}

	/// <summary>
	/// 購入プロセス中かどうか
	/// </summary>
	public bool	IsPurchasingProcess ( )
	{
		// The flag is shared by RequestPurchase and QueryInventory, so only one of them can be
		// outstanding at a time. OnRequestPurchaseResponse or OnQueryInventoryFinished clears it.
		UnityEngine.Debug.Log("### ST_Purchase_Android.IsPurchasingProcess called. mIsPurchasingProcess=" + mIsPurchasingProcess);

		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}


		// 決済プロセス中か？
		return	mIsPurchasingProcess;
	}

	/// <summary>
	/// 購入リクエスト
	/// </summary>
	public bool	RequestPurchase ( string iProductID )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.RequestPurchase called. iProductID=" + iProductID);

		// 初期化されているか？
		if(!IsInitialize())
		{
			// The checks run in order: initialized, billing supported, no request outstanding. Any
			// failure returns false without contacting the activity.
			return	false;
		}

		// 課金可能か？
		if(!IsPurchase())
		{
			return	false;
		}

		// 決済プロセス中の場合はfalseを返す
		if(IsPurchasingProcess())
		{
			return	false;
		}


		//	ペイロード文字列
		string	zPayload = mPayload.ToString();

		//	処理中状態をオンにしておく
		mIsPurchasingProcess = UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_RequestPurchase_InApp,
		                                                                ST_JNIUtility.MakeParams(iProductID, zPayload));
		// The payload advances only when the activity accepted the request, and it is saved at
		// once so a restart does not reuse it. With mPayload at 7 the request carries "7" and the
		// next one carries "8".
		if(mIsPurchasingProcess)
		{
			//	ペイロードを足しこむ
			mPayload++;

			//	ペイロード情報を保存する
			SaveInformations();
		}

		return	mIsPurchasingProcess;
	}

	/// <summary>
	/// トランザクションの復帰
	/// </summary>
	public bool	RestoreTransactions ( )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.RestoreTransactions called.");


		// A restore is an inventory query plus the flag below. It fails under the same conditions
		// as QueryInventory.
		bool	zIsResult = QueryInventory();
		
		//	リストアに成功した場合.
		if(zIsResult)
		{
			// While this flag is set, PURCHASED states for unknown payloads raise restored events
			// instead of succeeded events. OnQueryInventoryFinished clears it.
			mIsRestoreTransactions = true;
		}

		return	zIsResult;
	}

	/// <summary>
	/// 商品情報を所得する.
	/// </summary>
	public bool	QueryInventory ( )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.QueryInventory called.");


		// 初期化されているか？
		if(!IsInitialize())
		{
			return	false;
		}

		// 課金可能か？
		if(!IsPurchase())
		{
			return	false;
		}

		// 決済プロセス中の場合はfalseを返す
		if(IsPurchasingProcess())
		{
			return	false;
		}


		// 復帰リクエストを投げる
		mIsPurchasingProcess = UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_QueryInventory,
		                                                                ST_JNIUtility.NO_PARAMS);

		// True means the query was accepted and counts as outstanding until
		// OnQueryInventoryFinished.
		return	mIsPurchasingProcess;
	}

	/// <summary>
	/// 課金可能であると返答される.
	/// </summary>
	private void	OnBillingSupported	( string iJSONParameters )
	{
		// Expects a JSON object whose "Supported" value is a JSON boolean. Any other type makes
		// the unboxing in GetBool throw.
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnBillingSupported called.");

		//	設定値を更新する.
		mJSONParameters.SetParameters(iJSONParameters);

		//	課金可能かを表すBOOL型の値を取得する.
		mIsPurchase = mJSONParameters.GetBool("Supported");

		UnityEngine.Debug.Log("### ST_Purchase_Android.OnBillingSupported Supported=" + mIsPurchase);
	}

	/// <summary>
	/// 決済ステートの状態が変わった事が返答される
	/// </summary>
	private void	OnPurchaseStateChange	( string iJSONParameters )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnPurchaseStateChange called. iJSONParameters=" + iJSONParameters);


		//	無ければ初期化されていない.
		if(!ST_PurchaseManager.GetInstance().Is())
		{
			// Returns before touching any record when ST_PurchaseManager reports no instance, so
			// nothing is stored or raised.
			return;
		}

		//	設定値を更新する.
		mJSONParameters.SetParameters(iJSONParameters);

		//	購入状態
		string	zPurchaseState	= mJSONParameters.GetString(KEY_PURCHASE_STATE);

		//	商品ID
		string	zProductID		= mJSONParameters.GetString(KEY_PRODUCT_ID);

		//	ペイロード.
		string	zPayload		= mJSONParameters.GetString("DeveloperPayload");

		UnityEngine.Debug.Log("ProductID = " + zProductID);
		UnityEngine.Debug.Log("PurchaseState = " + zPurchaseState);
		UnityEngine.Debug.Log("DeveloperPayload = " + zPayload);


		//	商品情報を所得する.
		PurchaseInformation	zInfo;
		// A known payload with the same product and state is a repeat and ends here without
		// saving. A known purchase moving to CANCELED or REFUNDED raises the refunded event. An
		// unknown payload arriving as PURCHASED raises the succeeded event, or the restored event
		// during a restore.
		if(GetInformation(out zInfo, zPayload))
		{
			if(zInfo.ProductID == zProductID)
			{
				if(zInfo.PurchaseState == zPurchaseState)
				{
					// 商品情報の更新は不要
					return;
				}

				if(zInfo.PurchaseState == PURCHASE_STATE_PURCHASED)
				{
					if(zPurchaseState == PURCHASE_STATE_CANCELED)
					{
						// 購入が取り消しされた場合
						ST_PurchaseManager.PurchaseRefundedEvent(zProductID);
					}
					else if(zPurchaseState == PURCHASE_STATE_REFUNDED)
					{
						// 返金された場合
						ST_PurchaseManager.PurchaseRefundedEvent(zProductID);
					}
				}
			}
		}
		else if(zPurchaseState == PURCHASE_STATE_PURCHASED)
		{
			if(!mIsRestoreTransactions)
			{
				//	課金成功通知.
				ST_PurchaseManager.PurchaseSucceededEvent(zProductID);
			}
			else
			{
				//	商品の復帰.
				ST_PurchaseManager.PurchaseRestoredEvent(zProductID);
			}
		}


		// 商品情報を更新する
		zInfo.DeveloperPayload	= zPayload;
		// On a miss, zInfo is the default record from GetInformation. Either way it now holds the
		// latest state, and AddInformation overwrites the record with this payload or appends a
		// new one. A known payload with a different product ID also ends up here and is
		// overwritten without any event.
		zInfo.ProductID			= zProductID;
		zInfo.PurchaseState		= zPurchaseState;
		AddInformation(zInfo);

		//	ペイロード情報を保存する
		SaveInformations();
	}

	/// <summary>
	/// 決済リクエストの成功通知.
	/// </summary>
	private void	OnRequestPurchaseResponse	( string iJSONParameters )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnRequestPurchaseResponse called. iJSONParameters=" + iJSONParameters);


		//	設定値を更新する.
		mJSONParameters.SetParameters(iJSONParameters);

		//	商品ID
		string	zProductID		= mJSONParameters.GetString(KEY_PRODUCT_ID);

		//	応答コードを所得する
		string	zResponseCode	= mJSONParameters.GetString("ResponseCode");
		// Only these two code strings are recognized. Every other code is reported through
		// PurchaseFailedEvent, and the busy flag is cleared in all three cases.
		if(zResponseCode == "RESULT_OK")
		{
			ST_PurchaseManager.RequestSucceededEvent(zProductID);
		}
		else if(zResponseCode == "RESULT_USER_CANCELED")
		{
			ST_PurchaseManager.PurchaseCancelledEvent(zProductID);
		}
		else
		{
			ST_PurchaseManager.PurchaseFailedEvent(zProductID);
		}

		//	購入処理終了.
		mIsPurchasingProcess = false;
	}

	/// <summary>
	/// 商品情報取得リクエストの終了通知.
	/// </summary>
	private void	OnQueryInventoryFinished	( string iParameter )
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnQueryInventoryFinished called. iParameter=" + iParameter);


		//	購入処理終了.
		mIsPurchasingProcess = false;


		// Completion is reported only for queries started through RestoreTransactions. A plain
		// QueryInventory just clears the busy flag.
		if(mIsRestoreTransactions)
		{
			// 復帰この比較が成功
			ST_PurchaseManager.RestoreTransactionSucceededEvent();
			mIsRestoreTransactions = false;
		}
	}

	/// <summary>
	/// ペイロードの更新通知.
	/// </summary>
	private void		OnUpdatePayload	( string iJSONParameters )
	{
		// The "Payload" value is read as an integer into the interstitial payload, not into
		// mPayload, and is saved under KEY immediately.
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnUpdatePayload called. iJSONParameters=" + iJSONParameters);

		
		//	設定値を更新する.
		mJSONParameters.SetParameters(iJSONParameters);

		//	ペイロード値を取得する
		mInterstitialPayload	= mJSONParameters.GetInt(KEY_PAYLOAD);

		//	ペイロード情報を保存する
		ST_GameData.GetInstance().Save(KEY);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void		Initialize	( )
	{
		// Looks up the activity class, its static sInstance object and the method IDs, marks the
		// object initialized, then asks the activity whether billing is supported. If the class is
		// not found it returns right after Terminate, leaving mIsInitialize false so every public
		// call returns false.
		UnityEngine.Debug.Log("### ST_Purchase_Android.Initialize called.");

		
		//	再初期化の場合を考慮
		Terminate();

        //	アクティビティクラスを所得する
        string	zActivityClassName = ACTIVITY_CLASS_NAME;
        // The class name is built from ACTIVITY_PACKAGE and ACTIVITY_CLASS_NAME, and the method
        // signatures below use JNI type codes: for example, SetPayload takes an int and returns
        // void.
        string	zPackage = ST_JNIUtility.CombinePackage(ACTIVITY_PACKAGE, zActivityClassName);
        System.IntPtr	zActivityClass = ST_JNIUtility.GetClass(zPackage);
        if(zActivityClass.Equals(System.IntPtr.Zero))
        {
            return;
        }

        //	インスタンス変数は所得
        System.IntPtr	zInstanceIndex = UnityEngine.AndroidJNI.GetStaticFieldID(zActivityClass, "sInstance", ST_JNISignature.Class(zPackage));
        // The object from the static field is kept through a global reference, because a JNI local
        // reference does not stay valid after the current native frame ends.
        System.IntPtr	zInstance = UnityEngine.AndroidJNI.GetStaticObjectField(zActivityClass, zInstanceIndex);
        //	グローバル参照に登録
        mReference_Activity = UnityEngine.AndroidJNI.NewGlobalRef(zInstance);

        //	ペイロードセットメソッド
        mFunction_SetPayload = UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "SetPayload", ST_JNISignature.Function("V", "I"));
        //	商品クリアメソッド
        mFunction_ClearProducts = UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "ClearProducts", ST_JNISignature.Function("Z"));
		//	消費型商品登録メソッド
		mFunction_RegisterProduct_InApp	= UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "RegisterProduct_InApp",
		                                      ST_JNISignature.Function("Z", "Ljava/lang/String;", "Z"));
		//	課金可能か問い合わせメソッド
		mFunction_CheckBillingSupported_InApp	= UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "CheckBillingSupported_InApp",
		                                      ST_JNISignature.Function("Z"));
		//	決済購入メソッド
		mFunction_RequestPurchase_InApp	= UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "RequestPurchase_InApp",
		                                      ST_JNISignature.Function("Z", "Ljava/lang/String;", "Ljava/lang/String;"));
		//	商品クエリメソッド
		mFunction_QueryInventory	= UnityEngine.AndroidJNI.GetMethodID(zActivityClass, "QueryInventory",
		                                      ST_JNISignature.Function("Z"));


		//	新規に作成
		mJSONParameters							= new ST_JSONParameters();


		//	初期化完了.
		mIsInitialize							= true;


		//	課金可能かを所得する.
		mIsPurchase	= UnityEngine.AndroidJNI.CallBooleanMethod(mReference_Activity, mFunction_CheckBillingSupported_InApp,
													ST_JNIUtility.NO_PARAMS);
	}

	/// <summary>
	/// 終端
	/// </summary>
	private void		Terminate	( )
	{
		// Clears the handles and every state flag. Payload counters and records are left alone, so
		// a later Initialize keeps them.
		mIsInitialize							= false;

		mReference_Activity						= System.IntPtr.Zero;

        //	ペイロードセットメソッド
        mFunction_SetPayload = System.IntPtr.Zero;
        //	商品クリアメソッド
        mFunction_ClearProducts = System.IntPtr.Zero;
		//	消費型商品登録メソッド
		mFunction_RegisterProduct_InApp			= System.IntPtr.Zero;
		//	課金可能か問い合わせメソッド
		mFunction_CheckBillingSupported_InApp	= System.IntPtr.Zero;
		//	決済購入メソッド
		mFunction_RequestPurchase_InApp			= System.IntPtr.Zero;
		//	商品クエリメソッド
		mFunction_QueryInventory				= System.IntPtr.Zero;

		//	設定値を破棄する.
		mJSONParameters							= null;

		//	購入可能状態
		mIsPurchase								= false;
		//	購入処理中
		mIsPurchasingProcess					= false;
		//	復帰処理中
		mIsRestoreTransactions					= false;
	}

	/// <summary>
	/// 開始
	/// </summary>
	private void		Awake		( )
	{
		//	登録する
		ST_GameData.GetInstance().Register(KEY, this);

		//	初期化
		Initialize();

		//	商品情報を復帰
		LoadInformations();
	}

	/// <summary>
	/// 崩壊
	/// </summary>
	private void		OnDestroy	( )
	{
		//	終端
		Terminate();
	}

	/// <summary>
	/// アクティビティのセットアップが終わった時
	/// </summary>
	private void OnSetupActivity()
	{
		UnityEngine.Debug.Log("### ST_Purchase_Android.OnSetupActivity called.");
		
		// Initialize starts with Terminate, so handles from an earlier activity are dropped before
		// the new ones are looked up.
		Initialize();
	}

	/// <summary>
	/// アクティビティの破棄完了通知
	/// </summary>
	private void OnDestroyActivity()
	{
		//	終端
		Terminate();
	}

	/// <summary>
	/// 商品情報読み込み
	/// </summary>
	private void	LoadInformations	( )
	{
		// Loads the data kept under KEY, the key this object registers itself under in Awake.
		ST_GameData.GetInstance().Load(KEY);
	}

	/// <summary>
	/// 商品情報書き込み
	/// </summary>
	private void	SaveInformations	( )
	{
		ST_GameData.GetInstance().Save(KEY);
	}

	/// <summary>
	/// 商品情報所得
	/// </summary>
	private bool	GetInformation(out PurchaseInformation oInfo, string iDeveloperPayload)
	{
		//	OrderID一致確認
		int	li;
		// A linear search over the filled slots, where the first matching payload wins. On a miss,
		// oInfo is a default record with null fields.
		for(li = 0; li < mInformationCount; li++)
		{
			if(mInformations[li].DeveloperPayload == iDeveloperPayload)
			{
				oInfo = mInformations[li];
				return	true;
			}
		}
		
		//	見つからなかった
		oInfo = new PurchaseInformation();
		return	false;
	}

	/// <summary>
	/// 商品情報更新
	/// </summary>
	private bool	UpdateInformation(PurchaseInformation iInfo)
	{
		//	OrderID一致
		int	li;
		for(li = 0; li < mInformationCount; li++)
		{
			if(mInformations[li].DeveloperPayload == iInfo.DeveloperPayload)
			{
				mInformations[li] = iInfo;
				return	true;
			}
		}
		
		return	false;
	}

	/// <summary>
	/// 商品情報追加
	/// </summary>
	private void	AddInformation(PurchaseInformation iInfo)
	{
		//	OrderID一致
		if(UpdateInformation(iInfo))
		{
			return;
		}

		//	追加
		mInformations[mInformationIndex] = iInfo;

		// 値の更新
		mInformationCount = UnityEngine.Mathf.Min(++mInformationCount, INFORMATION_MAX);
		// Slots fill in order. Once mInformationCount reaches 64 it stays there while
		// mInformationIndex wraps, for example from 63 to 0, so the next new payload overwrites
		// the oldest record, in slot 0.
		mInformationIndex = ++mInformationIndex % INFORMATION_MAX;
	}
}
