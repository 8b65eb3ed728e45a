/*
 * Sets up the per-car price, payoff and unlock data for the scene's Cars array, and exposes the
 * first instance through a static field. Awake runs first and can mark every car unlocked when a
 * global flag asks for it. Start then assigns coin prices in two passes: first from fixed
 * InvestmentAmounts slots, then by car name from RALVENIXGameConstants. Finally it scans the
 * Google purchase list for two product IDs, applies their rewards, and saves unlocks for every car
 * when the combo is owned.
 */
using UnityEngine;

public class CarProperties : MonoBehaviour
{
    /// <summary>
    /// Start writes Cars[0] to Cars[3] directly, so this array needs at least four entries or Start
    /// throws an index error.
    /// </summary>
    public _CarProperties[] Cars;
    /// <summary>
    /// Holds the first instance that woke. Later instances leave it unchanged but still run Awake
    /// and Start on their own Cars.
    /// </summary>
    public static CarProperties _instance;

    void Awake()
    {
        // The first instance to wake keeps the slot. The check does not destroy duplicates.
        if (_instance == null)
        {
            _instance = this;    
        }

        // Unity calls Awake before Start, so these unlock flags are already set when Start runs.
        // Start's combo branch sets the same three flags and also saves them.
        if (RALVENIXGameConstants.UnlockEveryCar == true)
            for (int i = 0; i < Cars.Length; i++)
            {
                Cars[i]._IsCarUnlocked = true;
                Cars[i]._UnlockByCoin = false;
                Cars[i]._UnlockByIAP = false;
            }
    }

    // Use this for initialization
    void Start()
    {
       
       // Each of the first four cars reads one fixed InvestmentAmounts slot (0, 14, 34, 52). It
       // falls back to the literal when the array is too short or the slot is not positive. For
       // example, with 20 entries Cars[1] takes slot 14, while Cars[2] and Cars[3] take 19000 and
       // 23500.
       Cars[0].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 0 && GameplayConstants.InvestmentAmounts[0] > 0) ? GameplayConstants.InvestmentAmounts[0] : 9000;
       Cars[1].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 14 && GameplayConstants.InvestmentAmounts[14] > 0) ? GameplayConstants.InvestmentAmounts[14] : 15000;
       Cars[2].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 34 && GameplayConstants.InvestmentAmounts[34] > 0) ? GameplayConstants.InvestmentAmounts[34] : 19000;
       Cars[3].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 52 && GameplayConstants.InvestmentAmounts[52] > 0) ? GameplayConstants.InvestmentAmounts[52] : 23500;
       
       // This runs after the fixed assignments, so a car whose _CarName matches a case gets its
       // CoinValue overwritten and also its CarPayOff. A car that matches no case keeps the value
       // from above, or its Inspector value if its index is four or higher.
       for (int i = 0; i < Cars.Length; i++)
        {
            // Matching is exact and case-sensitive on the full name string, suffix included.
            switch (Cars[i]._CarName)
            {
                case "Ford_Mustang_1969_coins": Cars[i].CoinValue = RALVENIXGameConstants.Ford_Mustang_1969_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Ford_Mustang_1969_Payoff; break;
                case "Range_Rover_coins": Cars[i].CoinValue = RALVENIXGameConstants.Range_Rover_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Range_Rover_Payoff; break;
                case "Zonvord_Wraith_coins": Cars[i].CoinValue = RALVENIXGameConstants.Zonvord_Wraith_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Zonvord_Wraith_Payoff; break;
                case "Aston_Martin_DB5_coins": Cars[i].CoinValue = RALVENIXGameConstants.Aston_Martin_DB5_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Aston_Martin_DB5_Payoff; break;
                case "Audi_R8_coins": Cars[i].CoinValue = RALVENIXGameConstants.Audi_R8_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Audi_R8_Payoff; break;
                case "Hummer_H3_coins": Cars[i].CoinValue = RALVENIXGameConstants.Hummer_H3_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Hummer_H3_Payoff; break;
                case "Mercedes_AMG_SLS_coins": Cars[i].CoinValue = RALVENIXGameConstants.Mercedes_AMG_SLS_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Mercedes_AMG_SLS_Payoff; break;

                case "Ford_Mustang_coins": Cars[i].CoinValue = RALVENIXGameConstants.Ford_Mustang_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Ford_Mustang_Payoff; break;
                case "Jeep_Compass_coins": Cars[i].CoinValue = RALVENIXGameConstants.Jeep_Compass_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Jeep_Compass_Payoff; break;
                case "Dodge_Charger_coins": Cars[i].CoinValue = RALVENIXGameConstants.Dodge_Charger_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Dodge_Charger_Payoff; break;
                case "Mclaren_MP4_coins": Cars[i].CoinValue = RALVENIXGameConstants.Mclaren_MP4_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Mclaren_MP4_Payoff; break;

                case "Kahn_WB_12_Vengeance_coins": Cars[i].CoinValue = RALVENIXGameConstants.Kahn_WB_12_Vengeance_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Kahn_WB_12_Vengeance_Payoff; break;
                case "GMC_Yukov_coins": Cars[i].CoinValue = RALVENIXGameConstants.GMC_Yukov_coins; Cars[i].CarPayOff = RALVENIXGameConstants.GMC_Yukov_Payoff; break;
                case "Koenigsegg_Agera_R_coins": Cars[i].CoinValue = RALVENIXGameConstants.Koenigsegg_Agera_R_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Koenigsegg_Agera_R_Payoff; break;

                case "Bmw_M6_GT3_coins": Cars[i].CoinValue = RALVENIXGameConstants.Bmw_M6_GT3_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Bmw_M6_GT3_Payoff; break;
                case "Aston_Martin_DB11_coins": Cars[i].CoinValue = RALVENIXGameConstants.Aston_Martin_DB11_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Aston_Martin_DB11_Payoff; break;
                case "Camaro_coins": Cars[i].CoinValue = RALVENIXGameConstants.Camaro_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Camaro_Payoff; break;

                case "Ferrari_Enzo_coins": Cars[i].CoinValue = RALVENIXGameConstants.Ferrari_Enzo_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Ferrari_Enzo_Payoff; break;
                case "Shelby_67_coins": Cars[i].CoinValue = RALVENIXGameConstants.Shelby_67_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Shelby_67_Payoff; break;
                case "Vette_Stingray_coins": Cars[i].CoinValue = RALVENIXGameConstants.Vette_Stingray_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Vette_Stingray_Payoff; break;

                case "Limousine_coins": Cars[i].CoinValue = RALVENIXGameConstants.Limousine_coins; Cars[i].CarPayOff = RALVENIXGameConstants.Limousine_Payoff; break;

            }

        }

        // Walks the Android purchase list already held by Prime31.IAP. An empty list skips all
        // rewards here.
        for (int i = 0; i < Prime31.IAP.androidPurchasedItems.Count; i++)
        {
            Debug.Log("The purchased item are as follows.... " + Prime31.IAP.androidPurchasedItems[i].productId);                
            // Items in any other state are only logged by ID and grant nothing.
            if (Prime31.IAP.androidPurchasedItems[i].purchaseState == Prime31.GooglePurchase.GooglePurchaseState.Purchased)
            {
                Debug.Log("The purchase state are as follows.... " + Prime31.IAP.androidPurchasedItems[i].purchaseState);
                // The combo product sets ComboPurchased, which the loop after this one uses to
                // unlock and save every car.
                if ( Prime31.IAP.androidPurchasedItems[i].productId == "com.ralnovan.unloackalltruckcoinpack1")
                {
                    Debug.Log("The purchased productId.... " + Prime31.IAP.androidPurchasedItems[i].productId);
                    RALVENIXGameConstants.ComboPurchased = true;

                    // Sets each truck level to the fixed value 3 every time Start runs with this
                    // purchase present.
                    GameplayConstants.HotDogTruckLevel = 3;
                    GameplayConstants.IceCreamTruckLevel = 3;
                    GameplayConstants.ChineseTruckLevel = 3;
                    GameplayConstants.MexicanTruckLevel = 3;
                    RALVENIXGameConstants.AdsPurchased = true;
                    // Device size chooses between the phone and tablet IDs. Both the banner and
                    // the exit ad are removed, the same as for the no-ads product below.
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                    ScoreManager.UnlockLevels();

                }
                // This is a separate if, not an else-if. Both checks run for every purchased item,
                // and the combo product already covers the no-ads effects.
                if ( Prime31.IAP.androidPurchasedItems[i].productId == "com.ralnovan.ft.noads")
                {
                    Debug.Log("The purchased productId.... " + Prime31.IAP.androidPurchasedItems[i].productId);
                    RALVENIXGameConstants.AdsPurchased = true;
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                    MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);

                }
            }
        }

        // ComboPurchased is static, so this also runs when the flag was set before this Start, not
        // only by the scan above.
        if(RALVENIXGameConstants.ComboPurchased == true){
            for (int i = 0; i < Cars.Length; i++){
                
                //Set the Car Model as unlocked in Player pref
                PlayerPrefsX.SetBool("CarIsUnlock_" + Cars[i]._CarName, true);
                // Saves after each car, so every unlock is written before the next car is handled.
                PlayerPrefs.Save();
                
                Cars[i]._IsCarUnlocked = true;
                Cars[i]._UnlockByCoin = false;
                Cars[i]._UnlockByIAP = false;
            }
        }


    }
}
