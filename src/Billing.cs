/*
 * Connects in-game purchases to CmBillingAndroid. Static entry points open a payment prompt, and
 * the result comes back as a string to ShopOnBillingResult or OnBillingResult, where "0" counts as
 * success. Shop purchases add to Globe.countCoin and save it. The other path depends on the byte
 * set by setIndex, which must be set before the prompt so the handler knows which purchase
 * finished. Both handlers reset Time.timeScale to 1 whatever the result.
 */
using UnityEngine;

public class Billing : MonoBehaviour
{
    public static void ae()
    {
        if (!CmBillingAndroid.Instance.GetActivateFlag("009"))
            CmBillingAndroid.Instance.setAndroidTip("正版激活20元", true, false, "009", string.Empty, "Bill", "OnBillingResult");
        else
            PlayerPrefs.SetInt("jihuo", 1);
    }
	
	static int indexShop;
	static int indexBill;
	
	static string[] strIndex={"001","002"};
    public static void ShopBilling(string index1)
    {
		// Shop passes "2" to "8", so "2" maps to slot 0: 10 coins for "0.1" with item code "002".
		indexShop=int.Parse(index1)-2;
		CmBillingAndroid.Instance.setAndroidTip(countCoin[indexShop] + "金币" + priceCoin[indexShop] + "元", true, true, "00"+index1, string.Empty, "Bill", "ShopOnBillingResult");
    }
	
	public void ShopOnBillingResult(string result){
		Time.timeScale=1;
        if (result == "0")
        {
            Globe.countCoin += countCoin[indexShop];
            PlayerPrefs.SetInt("countCoin", Globe.countCoin);
        }
	}
	
    public void OnBillingResult(string result)
    {
		Time.timeScale=1;
        if (result == "0")
        {
			if(index==0){
				MainMenu.isJihuo = true;
				PlayerPrefs.SetInt("jihuo",1);
			}
			else if(index==1){
				PlayerPrefs.SetInt("nextNum",70);
				MainMenu.menuState = MainMenu.STATE_MAIN;
                MainMenu.isFirst=false;
			}
			Debug.Log("BillingResult="+"SUCCESS");
        }
        else
        {
            // Result "1" returns without touching any menu state.
            if (result == "1")
                return;
        	if(index==0){
				if(!MainMenu.isMenu){
					MainMenu.menuState =MainMenu.STATE_MAIN;
					Globe.nameLevel = "Mainmenu";
					Application.LoadLevel("Loading");
                    MainMenu.isFirst=false;
				}else
					MainMenu.isMenu=false;
				MainMenu.isJifei=false;
			}
			else if(index==1){

			}
			Debug.Log("BillingResult="+"CANCELLED");
		}
    }
	
	static byte index;
	
	public static void setIndex(byte ind){
		index=ind;	
	}
	
    public static int[] countCoin;
    public static string[] priceCoin;
    void Start()
    {
        countCoin = new int[] { 10, 140, 320, 600, 1000, 1400, 2040 };
        priceCoin = new string[7] {"0.1", "1","2","3","4","5","6" };
    }

    void  Update (){
	}

}
