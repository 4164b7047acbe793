/*
 * Wraps Unity IAP for the game's nine non-consumable products: one character, seven guns and ad
 * removal. Awake keeps the first instance as a persistent singleton, registers every product under
 * the same ID for the Apple and Google stores, and starts initialization with this object as the
 * IStoreListener. OnInitialized then stores the controller and extensions that the purchase and
 * restore calls use. The purchase methods record in isMenuPurchase where a purchase came from and
 * ask the controller to start it. ProcessPurchase later maps the bought product ID to whichever
 * controller unlocks it, and reports every purchase as complete.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppManager : MonoBehaviour,IStoreListener
{

	public InAppManager()
	{

	}


	public static InAppManager Instance { get; private set; }
    /// <summary>
    /// Null until OnInitialized runs; the purchase methods call it directly, so they need store
    /// initialization to have finished.
    /// </summary>
    private IStoreController controller;
	private IExtensionProvider extensions;


	public const string CHARACTER_2 = "com.example.prisontps.chr2";
	public const string REMOVE_ADS = "com.example.prisontps.noads";

	public const string GUN_2 = "com.example.prisontps.gun2";
	public const string GUN_3 = "com.example.prisontps.gun3";
	public const string GUN_4 = "com.example.prisontps.gun4";
	public const string GUN_5 = "com.example.prisontps.gun5";
	public const string GUN_6 = "com.example.prisontps.gun6";
	public const string GUN_7 = "com.example.prisontps.gun7";
	public const string GUN_8 = "com.example.prisontps.gun8";

	private static bool instanceFound;
	/// <summary>
	/// Looked up by tag in ProcessPurchase when it is null; menuInApp and characterInApp are not
	/// looked up, so they must be assigned before purchases are routed to them.
	/// </summary>
	public GamePlayController gameplayInApp;
	public CharacterSelectionController menuInApp;
	public SelectCharacter characterInApp;
	/// <summary>
	/// Written by every purchase method and read by ProcessPurchase to send a gun purchase to
	/// either the menu or the gameplay controller.
	/// </summary>
	public bool isMenuPurchase;


	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
        this.controller = controller;
        this.extensions = extensions;
		
		Debug.Log("Available items:");
		// Logs metadata, transaction ID and receipt for each product the store reports as
		// purchasable.
		foreach (var item in controller.products.all)
		{
			if (item.availableToPurchase)
			{
				Debug.Log(string.Join(" - ",
					new[]
					{
						item.metadata.localizedTitle,
						item.metadata.localizedDescription,
                        item.metadata.isoCurrencyCode,
                        item.metadata.localizedPrice.ToString(),
                        item.metadata.localizedPriceString,
                        item.transactionID,
                        item.receipt
					}));
			}
		}
    }


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);

        switch(e.purchasedProduct.definition.id)
		{
		// A character purchase always goes to characterInApp, whatever isMenuPurchase holds.
		case CHARACTER_2:
			{
				characterInApp.PurchaseSucess();
			}
			break;
		// sell 
		case GUN_2:
			{
				// A gun's index is its product suffix minus one; buying GUN_2 from gameplay calls
				// PurchaseSucess(1), matching the 1 that PurchaseItemFromGamePlay maps to GUN_2.
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						// The gameplay controller is found lazily, on the first gun purchase that
						// needs it.
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(1);
				}
				else
				{
					// Menu purchases call the parameterless PurchaseSucess, so the menu controller
					// is not told which gun was bought.
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_3:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(2);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_4:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(3);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_5:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(4);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_6:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(5);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_7:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(6);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
		case GUN_8:
			{
				if(!isMenuPurchase)
				{
					if(gameplayInApp==null)
					{
						GetGameController();
					}
					gameplayInApp.PurchaseSucess(7);
				}
				else
				{
					menuInApp.PurchaseSucess();
				}
			}
			break;
			// each in app purchase this case will do the rest of work
			// un lock the functionality in app
		case REMOVE_ADS:
			{
				// The purchase is recorded in DataManager first, and then the banner currently
				// showing is hidden at once.
				DataManager.Instance.RemoveAds();
				AdsManager.Instance.HideBannner();
			}
			break;

		}

		// Complete tells Unity IAP the purchase is finished; IDs that match no case are also
		// completed, with nothing unlocked.
		return PurchaseProcessingResult.Complete;

    }
	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		Debug.Log("Purchase failed: " + item.definition.id);
		Debug.Log(r);
    }




	/// <summary>
	/// Only logs. The three listed reasons get a specific message, and any other reason gets just
	/// the first line.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
			case InitializationFailureReason.PurchasingUnavailable:
                // Ask the user if billing is disabled in device settings.
                Debug.Log("Billing disabled!");
                break;
                case InitializationFailureReason.NoProductsAvailable:
                // Developer configuration error; check product metadata.
                Debug.Log("No products available for purchase!");
                break;
        }
    }



	#region Unity Methods

    public void Awake()
    {


		// A second copy, for example one created when the scene is loaded again, removes itself
		// before it can initialize purchasing a second time.
		if (instanceFound) 
		{
			Destroy(gameObject);
			return;
		}

		instanceFound = true;
		if (Instance == null) 
		{
			Instance = this;	
		}

		DontDestroyOnLoad (this);

		
        // setup your in-app purchase options here   
		var module = StandardPurchasingModule.Instance();
		
		var builder = ConfigurationBuilder.Instance(module);
		
		// This setting applies only to the Microsoft store configuration, where it switches to
		// that store's mock billing system.
		builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;
		
		
		// Products must be on the builder before Initialize, which reads the builder's product
		// list.
		InitProducts(builder);
		UnityPurchasing.Initialize(this, builder);

		


    }

	private void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    /// <summary>
    /// This will be called when a purchase is deferred.
    /// </summary>
	private void OnDeferred(Product item)
    {
		Debug.Log("Purchase deferred: " + item.definition.id);
		
    }

	public void InitProducts(ConfigurationBuilder builder)
	{

		// All products are NonConsumable, so the stores keep them owned by the player and they can
		// be restored.
		builder.AddProduct(CHARACTER_2, ProductType.NonConsumable, new IDs { {CHARACTER_2, AppleAppStore.Name }, {CHARACTER_2, GooglePlay.Name } });
		builder.AddProduct(GUN_2, ProductType.NonConsumable, new IDs { { GUN_2, AppleAppStore.Name }, { GUN_2, GooglePlay.Name } });
		builder.AddProduct(GUN_3, ProductType.NonConsumable, new IDs { {GUN_3, AppleAppStore.Name }, { GUN_3, GooglePlay.Name } });
		builder.AddProduct(GUN_4, ProductType.NonConsumable, new IDs { { GUN_4, AppleAppStore.Name }, { GUN_4, GooglePlay.Name } });
		builder.AddProduct(GUN_5, ProductType.NonConsumable, new IDs { { GUN_5, AppleAppStore.Name }, { GUN_5, GooglePlay.Name } });
		builder.AddProduct(GUN_6, ProductType.NonConsumable, new IDs { {GUN_6 , AppleAppStore.Name }, {GUN_6, GooglePlay.Name } });
		builder.AddProduct(GUN_7, ProductType.NonConsumable, new IDs { { GUN_7, AppleAppStore.Name }, { GUN_7, GooglePlay.Name } });
		builder.AddProduct(GUN_8, ProductType.NonConsumable, new IDs { { GUN_8, AppleAppStore.Name }, { GUN_8, GooglePlay.Name } });
	
		builder.AddProduct(REMOVE_ADS, ProductType.NonConsumable, new IDs { { REMOVE_ADS, AppleAppStore.Name }, { REMOVE_ADS, GooglePlay.Name } });


	}

	/// <summary>
	/// Purchases the character.
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	public void PurchaseCharacter(string productId,bool isInAppFromMenu)
	{
		this.isMenuPurchase = isInAppFromMenu;
		controller.InitiatePurchase(productId);
	}

	/// <summary>
	/// productNum 1 to 7 selects GUN_2 to GUN_8, so 3 starts GUN_4; any other number starts no
	/// purchase but still updates isMenuPurchase.
	/// </summary>
	public void PurchaseItemFromGamePlay(int productNum,bool isInAppFromGp)
	{
		// The flag is stored as isMenuPurchase, so passing true sends the later ProcessPurchase
		// result to menuInApp.
		this.isMenuPurchase = isInAppFromGp;


		switch(productNum)
		{
			
			// sell 
		case 1:
			{
				controller.InitiatePurchase(GUN_2);
			}
			break;
		case 2:
			{
				controller.InitiatePurchase(GUN_3);
			}
			break;
		case 3:
			{
				controller.InitiatePurchase(GUN_4);
			}
			break;
		case 4:
			{
				controller.InitiatePurchase(GUN_5);
			}
			break;
		case 5:
			{
				controller.InitiatePurchase(GUN_6);
			}
			break;
		case 6:
			{
				controller.InitiatePurchase(GUN_7);
			}
			break;
		case 7:
			{
				controller.InitiatePurchase(GUN_8);
			}
			break;
			
		}
	}

	/// <summary>
	/// Purchases the item.
	/// </summary>
	/// <param name="productId">Product identifier.</param>
	public void PurchaseItem(string productId,bool isInAppFromMenu)
	{
		this.isMenuPurchase = isInAppFromMenu;
		controller.InitiatePurchase(productId);
	}


	/// <summary>
	/// Restores the transcation.
	/// </summary>
	public void RestoreTranscation()
	{
		// Uses the Apple extension. The callback only logs, and restored products arrive through
		// ProcessPurchase like new purchases.
		extensions.GetExtension<IAppleExtensions>().RestoreTransactions(OnTransactionsRestored);
	}

	/// <summary>
	/// Gets the game controller.
	/// </summary>
	private void GetGameController()
	{
		// The loaded scene must contain an object tagged "gameplaycontroller" that has a
		// GamePlayController component.
		gameplayInApp = GameObject.FindGameObjectWithTag("gameplaycontroller").GetComponent<GamePlayController>();
	}

	#endregion
}
