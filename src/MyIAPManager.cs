/*
 * Buys a store product and records its effect in PlayerPrefs. remove_ads sets RemoveAds to 1 and
 * unlock_all sets the owned count to 3; any other product only logs. A refused purchase logs and
 * changes no saved data.
 */
using UnityEngine;

public class MyIAPManager : MonoBehaviour
{
    [System.Serializable]
    public class Product
    {
        public string purchaseID;
    }

    public static Product[] purchaseIDController =
    {
        new Product { purchaseID = "product0" },
        new Product { purchaseID = "product1" },
        new Product { purchaseID = "product2" },
        new Product { purchaseID = "product3" },
        new Product { purchaseID = "remove_ads" },
        new Product { purchaseID = "unlock_all" }
    };

    public void BuyProductID(string productId, int index)
    {
        if (!AppStore.Buy(productId))
        {
            Debug.Log("Purchase failed: " + productId);
            return;
        }
        // Products are matched by id against entries 4 and 5 of the table, so reordering the table
        // changes what each product grants.
        if (productId == purchaseIDController[4].purchaseID)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
        }
        else if (productId == purchaseIDController[5].purchaseID)
        {
            // ObjectSelection takes an owned count of 3 as everything unlocked.
            Data.Instance.SetPurchasedPlayer(3);
        }
        Debug.Log("Purchased: " + productId);
    }
}
