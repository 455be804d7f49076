/*
 * Grants in-app purchase rewards by matching a product's definition id and storing the result in
 * PlayerPrefs, where the "noads" flag and the "cash" balance persist between sessions.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class MyPurchase : MonoBehaviour
{
	public void Fulfill (Product product)
	{
        print(product.definition.id);

		if (product != null)
        {
            // Ids match exactly, including spaces and case; an id with no case grants nothing.
            switch (product.definition.id)
            {
                case "Remove Ads":
                    PlayerPrefs.SetInt("noads", 1);
                    break;
                case "Get 10k Credits":
                    Debug.Log("You Got Money!");
                    // A missing "cash" key reads as 0, so a first 10k purchase stores 10000.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 10000);
                    break;
                case "Get 30k Credits":
                    Debug.Log("You Got Money!");
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 30000);
                    break;
                case "Get 70k Credits":
                    Debug.Log("You Got Money!");
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 70000);
                    break;
                case "Get 100k Credits":
                    Debug.Log("You Got Money");
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 100000);
                    break;
            }
        }
	}
}
