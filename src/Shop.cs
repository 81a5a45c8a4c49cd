/*
 * Coin shop window. setMenuGame records whether it was opened from the menu or in-game, and the
 * close button deactivates the shop, re-enabling MainMenu only in the menu case. Each of the seven
 * buttons starts a purchase through Billing.ShopBilling.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    Texture2D backShop;
    Rect windowShop;
    GUISkin skinMain;
	static bool isMenu, isGame;
    public int j;

    [System.NonSerialized]
    public static int guiDepth = 1;
	
	public static void  setMenuGame(byte index)
	{
		if (index == 0)
		{
			isMenu = true;
			isGame = false;
		}
		else
		{
			isMenu = false;
			isGame = true;
		}
	}

    void  Start()
	{
		backShop = Resources.Load("Shop/backShop") as Texture2D;
		skinMain = Resources.Load("Shop/MainMenu") as GUISkin;
	}

    void  OnGUI()
	{
		GUI.depth = guiDepth;
		GUI.skin = skinMain;
		windowShop=GUI.Window(0, new Rect((Screen.width - backShop.width*MainMenu.biliW) / 2, (Screen.height - backShop.height*MainMenu.biliH) / 2, backShop.width*MainMenu.biliW, backShop.height*MainMenu.biliH), id => drawShop(), string.Empty);
	}

    public void  drawShop()
	{
		GUI.DrawTexture(new Rect(0, 0, windowShop.width, windowShop.height), backShop);

		for (int i = 0; i < 7; i++)
		{
			// Row is i / 4 and column is i % 4. Row 0 has four buttons 157 apart starting at 55,
			// and row 1 has three buttons 205 apart starting at 85, so i = 5 lands at (290, 219)
			// before scaling.
			int btX = (i / 4 == 0) ? 55 + 157 * (i % 4) : 85 + 205 * (i % 4);
            int btY = 89 + 130 * (i / 4);

			if (GUI.Button(new Rect(btX*MainMenu.biliW, btY*MainMenu.biliH, 115*MainMenu.biliW, 115*MainMenu.biliH), string.Empty, "about")){
				// Passes i + 2, the form Billing.ShopBilling expects.
				Billing.ShopBilling(string.Empty +(i + 2)) ;

            }
		}

		if (GUI.Button(new Rect(windowShop.width - 90*MainMenu.biliW, 0, 70*MainMenu.biliW, 70*MainMenu.biliH), string.Empty, "about"))
     	{
            if (isMenu)
            {
                MainMenu.setEnabled(true);
                this.active=false;
            }
            if (isGame)
            {
                this.active=false;
            }
		}
	}

    void Update()
	{
	}
}
