using UnityEngine;
using UnityEngine.Purchasing;

public class MyPurchase : MonoBehaviour
{
    int temp;
	public void Fulfill (Product product)
	{
        print("" + product.definition.id);

		if (product != null)
        {
            switch (product.definition.id)
            {
                case "Remove Ads":
                    PlayerPrefs.SetInt("noads", 1);
                    break;
                case "Get 10k Credits":
                    Debug.Log("You Got Money!");
                    temp = PlayerPrefs.GetInt("cash");
                    temp = temp + 10000;
                    PlayerPrefs.SetInt("cash", temp);
                    break;
                case "Get 30k Credits":
                    Debug.Log("You Got Money!");
                    temp = PlayerPrefs.GetInt("cash");
                    temp = temp + 30000;
                    PlayerPrefs.SetInt("cash", temp);
                    break;
                case "Get 70k Credits":
                    Debug.Log("You Got Money!");
                    temp = PlayerPrefs.GetInt("cash");
                    temp = temp + 70000;
                    PlayerPrefs.SetInt("cash", temp);
                    break;
                case "Get 100k Credits":
                    Debug.Log("You Got Money");
                    temp = PlayerPrefs.GetInt("cash");
                    temp = temp + 100000;
                    PlayerPrefs.SetInt("cash", temp);
                    break;
            }
        }
	}
}
