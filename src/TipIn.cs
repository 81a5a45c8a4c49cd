/*
 * Confirmation window for entering a level at a cost of 30 coins. It shows the current balance and
 * the price with digit textures. It then either spends the coins and loads the Loading scene,
 * which loads Globe.nameLevel, or sends the player back to MainMenu. indexLevel must be set before
 * the window is shown.
 */
using UnityEngine;

public class TipIn : MonoBehaviour
{
    public Texture2D tipIn, backGround;
	Rect windowTipIn;
    [System.NonSerialized]
    public static object isDown;
    Texture2D[] intImg;
	public GUISkin MainSkin;
	public Texture2D coin;
    [System.NonSerialized]
    public static string indexLevel;

    void  Awake()
	{
        // Digit textures Num_00 to Num_09 are loaded once and indexed by digit value.
        intImg = new Texture2D[10];
        for (int i = 0; i < intImg.Length; i++)
            intImg[i] = Resources.Load("Num_0" + i) as Texture2D;
    }
	
	void  Start(){
    }
	
	public void  drawTipIn(){
		GUI.DrawTexture(new Rect(0, 0, windowTipIn.width, windowTipIn.height), tipIn);

        if (GUI.Button(new Rect(35 * MainMenu.biliW, 0, 80 * MainMenu.biliW, 80 * MainMenu.biliH), string.Empty, "help"))
        {
            // nameLevel is set before the coin check, so it changes even when the player cannot
            // pay.
            Globe.nameLevel = indexLevel;

            int money = 30;
            if (Globe.countCoin >= money)
            {
                Globe.countCoin -= money;
                PlayerPrefs.SetInt("countCoin", Globe.countCoin);
                Application.LoadLevel("Loading");


            }
            else
            {
                this.active=false;
                MainMenu.setEnabled(true);
                MainMenu.indexTip = 3;
                // If there are not enough coins, this closes the window and switches MainMenu to
                // its tip state with indexTip 3.
                MainMenu.menuState = MainMenu.STATE_TIP;
            }

        }
		if (GUI.Button(new Rect(windowTipIn.width - 120 * MainMenu.biliW, 0, 80 * MainMenu.biliW, 80 * MainMenu.biliH), string.Empty, "help"))
        {
            this.active=false;
			MainMenu.setEnabled(true);
        }
        GUI.DrawTexture(new Rect((185) * MainMenu.biliW, (148) * MainMenu.biliH, 32 * MainMenu.biliW, 32 * MainMenu.biliH), coin);
        drawNum(new Rect((190 + coin.width) * MainMenu.biliW, 148 * MainMenu.biliH, 32 * MainMenu.biliW, 32 * MainMenu.biliH), "" + Globe.countCoin);
        GUI.DrawTexture(new Rect((185) * MainMenu.biliW, (248) * MainMenu.biliH, 32 * MainMenu.biliW, 32 * MainMenu.biliH), coin);
		
        // The price shown here is a literal and must match money above.
        drawNum(new Rect((190 + coin.width) * MainMenu.biliW, 248 * MainMenu.biliH, 32 * MainMenu.biliW, 32 * MainMenu.biliH), "30");
    }
	
    void  OnGUI()
	{
		GUI.skin=MainSkin;
        GUI.depth = 1;
        windowTipIn=GUI.Window(0, new Rect((Screen.width - tipIn.width*MainMenu.biliW) / 2, (Screen.height - tipIn.height*MainMenu.biliH) / 2, tipIn.width*MainMenu.biliW, tipIn.height * MainMenu.biliH), id => drawTipIn(), string.Empty);
		
    }
	
	public void  drawNum(Rect rect1, string tex){
		char[] chr=tex.ToCharArray();
		// Each character is drawn one rect width to the right of the last, so "140" spans three
		// cells starting at x.
		for(int j=0;j<chr.Length;j++){
			int num=int.Parse(string.Empty+chr[j]);
			GUI.DrawTexture(new Rect( rect1.x + rect1.width*j, rect1.y, rect1.width ,rect1.height),intImg[num%10]);
		}
	}
	
	void  Update()
	{
	}
}
