/*
 * Drives a three-page selection screen. count (0 to 2) picks which of the first three groupLevls
 * objects is active, and navNext and navBack step it by one and stop at either end. Each step
 * reruns priceFun and dinosourUnlockFun so the Price label and the Buy/Play buttons match the
 * page. buyButton spends the "coins" PlayerPrefs balance against the price priceFun last set, so
 * priceFun must have run for the current count before a purchase. The scene buttons load build
 * index 1 or 2, or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class dinoSelection : MonoBehaviour {

    public GameObject[] groupLevls; 
    /// <summary>
    /// Current page index; it starts at 0, so Start shows group 0 with price 0.
    /// </summary>
    int count;
    /// <summary>
    /// Set only by priceFun, and read by buyButton as the cost of the current page.
    /// </summary>
    int price;
    public GameObject buy;
    public GameObject play;
    // Use this for initialization
    void Start ()
    {
        groupLevls[0].SetActive(true);
        GameObject.Find("coin").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coins");
        priceFun(count);
    }
	// Update is called once per frame
	void Update ()
    {
        
    }
    public void navBack()
    {
        // At count 0 neither branch matches, so count stays 0 and only the label and buttons are
        // refreshed.
        if(count==1)
        {
            count = 0;
            groupLevls[0].SetActive(true);
			groupLevls[1].SetActive(false);
			groupLevls[2].SetActive(false);
        }
        else if(count ==2)
        {
            count = 1;
            groupLevls[0].SetActive(false);
            groupLevls[1].SetActive(true);
            groupLevls[2].SetActive(false);
        }
        priceFun(count);
        dinosourUnlockFun(count);
    }

    public void navNext()
    {
        if(count==0)
        {
            count = 1;
            groupLevls[0].SetActive(false);
            groupLevls[1].SetActive(true);
            groupLevls[2].SetActive(false);
        }
        else if(count ==1)
        {
            count = 2;
            groupLevls[0].SetActive(false);
            groupLevls[1].SetActive(false);
            groupLevls[2].SetActive(true);
        }
        priceFun(count);
        dinosourUnlockFun(count);
    }
    /// <summary>
    /// Maps page to cost: 0 gives 0, 1 gives 1200 and 2 gives 2000. Any other k leaves price
    /// unchanged, but the label is rewritten either way.
    /// </summary>
    void priceFun(int k)
    {
        if(k==0)
        {
            price = 0;
        }
        if (k == 1)
        {

            price = 1200;
        }
        if (k == 2)
        {

            price = 2000;
        }
        GameObject.Find("Price").GetComponent<Text>().text = "" + price;
    }
    /// <summary>
    /// Buys the shown group for the price priceFun set, from the "coins" balance. Dinosour2 and
    /// Dinosour3 are 0 while locked, and a purchase sets them to 2.
    /// </summary>
    public void buyButton()
    {
        bool locked = (count == 1 && Preferences.Instance.Dinosour2 == 0) || (count == 2 && Preferences.Instance.Dinosour3 == 0);
        // Example: on page 1 with 1500 coins and Dinosour2 at 0, the balance drops to 300 and
        // Dinosour2 becomes 2. With 1000 coins nothing changes.
        if(locked && PlayerPrefs.GetInt("coins") >= price)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - price);
            PlayerPrefs.Save();
            GameObject.Find("coin").GetComponent<Text>().text = "" + PlayerPrefs.GetInt("coins");
            if(count == 1)
            {
                Preferences.Instance.Dinosour2 = 2;
            }
            else
            {
                Preferences.Instance.Dinosour3 = 2;
            }
            dinosourUnlockFun(count);
        }
    }
    /// <summary>
    /// Play for group 0 or a bought group, Buy otherwise.
    /// </summary>
    void dinosourUnlockFun(int k)
    {
        bool bought = k == 0 || (k == 1 && Preferences.Instance.Dinosour2 != 0) || (k == 2 && Preferences.Instance.Dinosour3 != 0);
        play.SetActive(bought);
        buy.SetActive(!bought);
    }
    public void BackBtn()
    {
        Application.LoadLevel(1);
    }
    public void PlayBtn()
    {
        Application.LoadLevel(2);


    }
    public void GameQuit()
    {
        Application.Quit();
    }
}
