/*
 * Runs one level's HUD, menus and click-to-destroy input using Unity's immediate-mode GUI. Awake
 * loads textures and computes layout from the screen size. It also derives the current and next
 * level names from the last two characters of the scene name, then starts the Main coroutine,
 * which raycasts on each left click and destroys objects with matching names, adding to score.
 * OnGUI advances the level clock, which sets the star count and time bonus, animates the score,
 * and draws the time bar, stars and pause button. It then draws the shop, prompt, pause,
 * end-of-level and help windows, chosen by shared bool flags that the buttons inside those windows
 * flip. The end-of-level window stores stars, coins, the high score and unlock state in
 * PlayerPrefs, and charges coins to enter a not-yet-reached next level.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;

[Serializable]
public class MainCamera : MonoBehaviour {
	public string youtubelink=string.Empty;
	public string @object=string.Empty;
	public string object1=string.Empty;
	/// <summary>
	/// Only element 0 is used, as the image of the pause button drawn in OnGUI.
	/// </summary>
	public Texture2D[] soundonoff;
	/// <summary>
	/// Gates the whole in-play HUD; the end-of-level branch of OnGUI clears it, so the clock, bar,
	/// stars and pause button stop once that window opens.
	/// </summary>
	public bool guidisplay=true;
	private bool ones=true;
	public bool destroyjail;
	public Vector3 mousepos;
	/// <summary>
	/// Both click-destroy checks in Main require this to be true.
	/// </summary>
	public bool dont=true;
	/// <summary>
	/// While true, every OnGUI call advances the clock; pausing and an empty time bar set it false.
	/// </summary>
	public bool timer=true;
	/// <summary>
	/// Whole clock units elapsed, truncated from gametime1; compared against times for stars and
	/// subtracted from timerbar for the bar width.
	/// </summary>
	public int gametime;
	private float gametime1;
	/// <summary>
	/// Points earned but not yet shown; animscorefun moves them into displayscore, and the
	/// end-of-level window waits until this reaches 0.
	/// </summary>
	public int score;
	private int displayscore;
	private float wait;
	public Texture2D[] intImg;
	public finalscreen finalscreen;
	public Texture2D[] star;
	public Texture2D timebar;
	/// <summary>
	/// Halved in Awake with integer truncation (for example 25 becomes 12); it scales both the
	/// clock speed and how fast the time bonus falls.
	/// </summary>
	public int factor;
	public bool endlevel;
	public bool levelmenudisplay;
	public GUISkin ski1;
	public GUISkin ski2;
	public GUISkin ski3;
	public Texture2D menubg;
	public Texture2D[] finalmenubg;
	public Texture2D[] imgMenu;
	public string nextlevelname;
	public Texture2D bar;
	public string nextchapter;
	public bool setnextchapter;
	/// <summary>
	/// While true the end-of-level window is not drawn; the next-level button sets it and closing
	/// the shop clears it, which brings the window back.
	/// </summary>
	private bool delayvar;
	private bool hiscorescreen;
	private string curname=string.Empty;
	/// <summary>
	/// True for numbered levels with a successor; when false, curname gets a leading "1" and the
	/// next button goes to the credits instead.
	/// </summary>
	public bool nexleve=true;
	public AudioClip disappear;
	/// <summary>
	/// Time bonus, recomputed from 50000 downward while the clock runs, then drained into
	/// displaybonus by the end-of-level window.
	/// </summary>
	private int bonuspoint=50000;
	private bool bonuscal=true;
	/// <summary>
	/// windowfun runs on every GUI call, so this flag limits its coin and star bookkeeping to one
	/// pass per scene load.
	/// </summary>
	private bool isAdd=true;
	public string levelname=string.Empty;
	public int leaderboardId;
	public float alphavalue;
	public float alphavalue1;
	private float bvelocity=1f;
	public Texture2D escapeBG;
	private float pausebuttonwidth;
	private float pausebuttonheight;
	private int screenx;
	private Texture2D imgTipBG;
	private Texture2D imgTipStr;
	private Texture2D imgTipStr1;
	private Rect windTip;
	/// <summary>
	/// Shows the full-screen prompt window; which prompt appears depends on indexTip.
	/// </summary>
	private bool isTip=false;
	private Rect windowfunRect;
	private Rect escapewindowfunRect;
	private Rect helpwindowfunRect;
	private float windowscreenx;
	private float windowscreeny;
	private float windowscreeny1;
	private float scorex;
	private float scorey;
	private float hiscorex;
	/// <summary>
	/// Clock thresholds for 3, 2 and 1 stars, filled in Awake from timerbar.
	/// </summary>
	private int[] times=new int[3];
	public int timerbar;
	public float levelname1;
	public float levelname2;
	public float escapelevelname1=0.3f;
	public float escapelevelname2=0.75f;
	private float fp;
	private float starwidth;
	private float displaybonus;
	private int tempbonuspoint=0;
	private float starheight;
	private float timebarheight;
	private float openfeintwidth;
	public HelpMenu_Numbers1 helpscreen;
	public bool raycast=true;

	private Texture2D objCoin;
	private GameObject objShop;
	private GameObject objBill;
	private Texture2D backShop;
	private Rect windowShop;
	private GUISkin skinMain;
	/// <summary>
	/// Static, so it is shared by every instance and readable from other classes; OnGUI sets it
	/// true while the clock runs, and pause, the back key and the end window set it false.
	/// </summary>
	[NonSerialized]
	public static bool isHelp=true;
	
	private bool isShop;
	/// <summary>
	/// Selects the prompt tipWindow draws: 0 asks whether to leave for the main menu, 1 offers the
	/// shop after a failed coin payment.
	/// </summary>
	public byte indexTip;
	public int j;
	
	/// <summary>
	/// On Android the back key opens the same pause state as the on-screen pause button: the timer
	/// stops, play freezes, taps are ignored and the exit dialog is requested.
	/// </summary>
	public void  Update (){
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			timer=false;
           	levelmenudisplay = true;
			isHelp=false;
			raycast=false;
			Time.timeScale=0;
			CmBillingAndroid.Instance.ExitWithUI();
		}
	}
	
	public void  OnApplicationFocus (){
	}

	
	public void  Awake (){
		isShop=false;
		// Shop textures and skin come from Resources; a failed load yields null through the
		// as-cast.
		objCoin=Resources.Load("Shop/icon") as Texture2D;
		backShop=Resources.Load("Shop/backShop") as Texture2D;
		skinMain=Resources.Load("Shop/MainMenu") as GUISkin;
		objBill=GameObject.Find("Bill");
		// Reuses an existing "Bill" object when one is in the scene, so reloading a level does not
		// create a second copy.
		if(objBill==null)
		{
			objBill=Instantiate(Resources.Load("Shop/Bill")) as GameObject;
			objBill.name="Bill";
		}
		Debug.Log("Application.loadedLevelName=="+Application.loadedLevelName);
		// Halving happens on every Awake, so the value set in the inspector is twice the effective
		// rate.
		factor=(int)(factor*0.5f);
		PlayerPrefs.SetInt("unisuperhero_currentscore",0);
		PlayerPrefs.SetInt("unisuperhero_invertworld",0);
		string lev=Application.loadedLevelName;
		// With timerbar 110 and integer division, 110/3 is 36, so times becomes {36, 72, 110}.
		timerbar=110;
		times[2]=timerbar;
		times[1]=timerbar/3*2;
		times[0]=timerbar/3;
		pausebuttonwidth=Screen.width /10;
		pausebuttonheight=Screen.height /8;
		// Integer arithmetic gives a quarter of the width, for example 800/2 - 800/2/2 = 200.
		screenx=Screen.width /2-Screen.width/2/2;
		// A quarter of the screen width, which centres a window half the screen wide.
		windowscreenx=Screen.width/2-Screen.width*0.5f/2;
		windowscreeny=Screen.height/2-Screen.height*0.7f/2;
		windowscreeny1=Screen.height/2-Screen.height*0.82f/2;
		scorex=Screen.width*0.7f*MainMenu.biliW;
		scorey=Screen.height*0.07f;
		hiscorex=Screen.width*0.652f;
		starwidth=Screen.width*0.06f;
		starheight=Screen.height-Screen.width*0.06f;
		timebarheight=Screen.height-Screen.height*0.1f;
		openfeintwidth=Screen.width*0.3f;
		// Loads the ten digit images "Num_00" to "Num_09" so that drawNum can index them by digit
		// value.
		intImg=new Texture2D[10];
		for(int i=0;i<intImg.Length;i++){
			intImg[i]=Resources.Load("Num_0"+i) as Texture2D;
		}
		imgTipBG=Resources.Load("str/tip0") as Texture2D;
		imgTipStr=Resources.Load("str/tip1") as Texture2D;
		escapeBG=Resources.Load("escapeBG") as Texture2D;
		imgTipStr1=Resources.Load("str/jihuo") as Texture2D;
		// For scene "Level07", curname is "07", curid 8 and nextlevelname "Level08"; for "Level09"
		// it becomes "Level10" without the zero.
		if(nexleve==true){
			curname=lev[lev.Length-2]+string.Empty+lev[lev.Length-1];
			int curid=UnityBuiltins.parseInt(curname)+1;
			if(curid<=9)
			{
				nextlevelname="Level0"+curid;
			}
			else
				nextlevelname="Level"+curid;
		}else
			curname="1"+lev[lev.Length-2]+string.Empty+lev[lev.Length-1];
		// The coroutine loops for the lifetime of this component and handles click input.
		StartCoroutine(Main());
	}
	
	public void  OnGUI (){
		// Runs once per OnGUI call, and OnGUI can run several times per frame, so the score
		// count-up speed depends on the call rate.
		if(score>0)
			animscorefun();
		if(guidisplay==true){
			Color color= GUI.color;
			color.a=1;
			GUI.color=color;
			if(timer==true){
				isHelp=true;
				// Time.deltaTime is 0 while Time.timeScale is 0, so the clock cannot advance
				// during pause. With factor 20 and deltaTime 0.02, each call adds 0.004.
				gametime1+=factor*Time.deltaTime/100;
				gametime=(int)gametime1;
				// The nested checks give 3 stars below 36, 2 below 72, 1 below 110 and 0 after
				// that; for example, gametime 50 gives 2 stars.
				if(gametime<times[2])
				{
					
					this.finalscreen.starcount=1;
					if(gametime<times[1])
					{
						this.finalscreen.starcount=2;
						if(gametime<times[0])
							this.finalscreen.starcount=3;
					}
				}
				else
					this.finalscreen.starcount=0;
				
				if(bonuspoint>=-1 && bonuscal==true){
					// MoveTowards subtracts gametime*factor*1.5 from 50000 and stops at 0; with
					// gametime 100 and factor 20 the bonus is 47000. tempbonuspoint keeps the last
					// value for the high score and for the end-window count-up.
					bonuspoint=(int)Mathf.MoveTowards(50000,0,(gametime*factor*1.5f));
					tempbonuspoint=bonuspoint;
				}else{
					bonuscal=false;
					bonuspoint=0;
				}
			}
			
			
			GUI.skin=ski1;
			// When the bar is used up the clock stops, so gametime stays at or above 110 and the
			// star count stays 0.
			if(timerbar-gametime<=0)
				timer=false;
			// Both widths are raw pixels: the background is always timerbar (110) wide and the
			// fill shrinks by one pixel per clock unit.
			GUI.DrawTexture(new Rect(Screen.width*0.11f,timebarheight-10*MainMenu.biliH, timerbar,Screen.height*0.019f), bar,ScaleMode.StretchToFill,true,10.0F);
			GUI.DrawTexture(new Rect(Screen.width*0.11f,timebarheight-10*MainMenu.biliH, timerbar-gametime,Screen.height*0.019f), timebar,ScaleMode.StretchToFill,true,10.0F);
			drawNum(new Rect(scorex,0,40,40),string.Empty+displayscore);
			
			// Earned stars use star[0] and the remaining slots use star[1], always three slots in
			// all.
			if(finalscreen.starcount==3)
			{
				GUI.Label (new Rect(Screen.width *0.1f,starheight,starwidth,starwidth), star[0]);
				GUI.Label (new Rect(Screen.width *0.15f,starheight,starwidth,starwidth), star[0]);
				GUI.Label (new Rect(Screen.width *0.2f,starheight,starwidth,starwidth), star[0]);}
			if(finalscreen.starcount==2)
			{	
				GUI.Label (new Rect(Screen.width *0.1f,starheight,starwidth,starwidth), star[0]);
				GUI.Label (new Rect(Screen.width *0.15f,starheight,starwidth,starwidth), star[0]);
				GUI.Label (new Rect(Screen.width *0.2f,starheight,starwidth,starwidth), star[1]);}
			if(finalscreen.starcount==1)
			{
				GUI.Label (new Rect(Screen.width *0.1f,starheight,starwidth,starwidth), star[0]);
				GUI.Label (new Rect(Screen.width *0.15f,starheight,starwidth,starwidth), star[1]);
				GUI.Label (new Rect(Screen.width *0.2f,starheight,starwidth,starwidth), star[1]);}
			if(finalscreen.starcount==0)
			{
				GUI.Label (new Rect(Screen.width *0.1f,starheight,starwidth,starwidth), star[1]);
				GUI.Label (new Rect(Screen.width *0.15f,starheight,starwidth,starwidth), star[1]);
				GUI.Label (new Rect(Screen.width *0.2f,starheight,starwidth,starwidth), star[1]);}
			GUI.skin=ski2;
			
			// GUI.Button is evaluated first, so the button is always drawn, but a click only
			// pauses while neither the help menu nor a prompt is open.
			if(GUI.Button(new Rect(-pausebuttonwidth/2+3*MainMenu.biliW,Screen.height -(pausebuttonheight*2),pausebuttonwidth*2,pausebuttonheight*2), soundonoff[0])&&!helpscreen.displayhelpmenu&&!isTip){
				timer=false;
				levelmenudisplay=true;
				isHelp=false;
				raycast=false;
				Time.timeScale=0;
			}
		}
		// The shop uses its own id, 88, so it can sit alongside a window with id 0.
		if(isShop)
		{
			
			GUI.skin=skinMain;
			// The shop uses window id 88 and the other windows id 0, so the two can be open
			// together.
			windowShop=GUI.Window(88,new Rect((Screen.width-backShop.width*MainMenu.biliW)/2,(Screen.height-backShop.height*MainMenu.biliH)/2,backShop.width*MainMenu.biliW,backShop.height*MainMenu.biliH),id=>drawShop(),string.Empty);
		}
		
		if (isTip){
			GUI.skin=ski2;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),menubg,ScaleMode.StretchToFill);		//灰色屏
			// The prompt window covers the whole screen and draws its contents centred inside it.
			windTip=GUI.Window(0,new Rect(0,0,Screen.width,Screen.height),id=>tipWindow(),string.Empty);
		}
		
		if(levelmenudisplay==true){	//暂停界面
			GUI.skin=ski2;
			// Repeated on every call while paused, so clicks stay disabled even if something else
			// sets raycast back.
			raycast=false;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),menubg,ScaleMode.StretchToFill);		//灰色屏
			if(PlayerPrefs.GetInt("SH_ipad")==0)
			escapewindowfunRect=GUI.Window (0, new Rect(windowscreenx-escapeBG.width*MainMenu.biliH/8,windowscreeny-escapeBG.height*MainMenu.biliH/4,escapeBG.width*MainMenu.biliH,escapeBG.height*MainMenu.biliH), id=>escapewindowfun(), string.Empty);	
			else
			escapewindowfunRect=GUI.Window (0, new Rect(windowscreenx-escapeBG.width*MainMenu.biliH/8,windowscreeny-escapeBG.height*MainMenu.biliH/4,escapeBG.width*MainMenu.biliH,escapeBG.height*MainMenu.biliH), id=>escapewindowfun(), string.Empty);	

			
			// Pausing closes the help menu on every call, so the two are never shown together.
			helpscreen.displayhelpmenu=false;
		}
		// The results window waits until animscorefun has drained score to 0, and stays hidden
		// while delayvar is set.
		if(endlevel==true && score <= 0 && !delayvar){	//通关界面
			isHelp=false;
			GUI.skin=ski2;
			guidisplay=false;
			raycast=false;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),menubg,ScaleMode.StretchToFill);
			windowfunRect=GUI.Window (0, new Rect(windowscreenx,windowscreeny1,Mathf.Round(Screen.width*0.65f),Mathf.Round(Screen.height*0.9f)), id=>windowfun(), string.Empty);
		}
		// Only shown when the pause window is not open; both use window id 0.
		if(helpscreen.displayhelpmenu==true&&levelmenudisplay==false){
			GUI.skin=ski2;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),menubg,ScaleMode.StretchToFill);
			raycast=false;
			if(PlayerPrefs.GetInt("SH_ipad")==0) 
			helpwindowfunRect=GUI.Window (0, new Rect(windowscreenx,windowscreeny,Mathf.Round(Screen.width*0.5f),Mathf.Round(Screen.height*0.6f)), id=>helpmenu(), string.Empty);
			else
			helpwindowfunRect=GUI.Window (0, new Rect(windowscreenx,windowscreeny,Mathf.Round(Screen.width*0.45f),Mathf.Round(Screen.height*0.55f)), id=>helpmenu(), string.Empty);

				
		}
		GUI.skin=ski2;

		// alphavalue1 grows by 2 per second of scaled time on each OnGUI call. Until it reaches
		// 25, alpha ramps from 0 to 1 during the first second of Time.time; after that
		// SmoothStep(10,0,Time.time) gives 0 once Time.time passes 1.
		if(alphavalue1<25){
			
			alphavalue=Mathf.SmoothStep(0,1,Time.time);
			
			Color color= GUI.color;
			color.a=alphavalue;
			GUI.color=color;
			alphavalue1+=2*Time.deltaTime;
			
		}
		else
		{
			alphavalue=Mathf.SmoothStep(10,0,Time.time);
			Color color= GUI.color;
			color.a=alphavalue;
			GUI.color=color;
			
		}
	}
	
	/// <summary>
	/// Draws the prompt chosen by indexTip, each with a yes and a no button placed at the bottom
	/// corners of the background image.
	/// </summary>
	public void  tipWindow (){
		GUI.DrawTexture(new Rect((windTip.width-imgTipBG.width*MainMenu.biliW)/2,(windTip.height-imgTipBG.height*MainMenu.biliH)/2,imgTipBG.width*MainMenu.biliW,imgTipBG.height*MainMenu.biliH), imgTipBG);
		if(indexTip==0)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-imgTipStr.width*MainMenu.biliW/2,Screen.height/2-imgTipStr.height*MainMenu.biliH/2,(imgTipStr.width+15)*MainMenu.biliW,imgTipStr.height*MainMenu.biliH), imgTipStr);
			if(GUI.Button(new Rect(Screen.width/2-imgTipBG.width*MainMenu.biliW/2,Screen.height/2+imgTipBG.height*MainMenu.biliH/2-64*MainMenu.biliH,128*MainMenu.biliW,64*MainMenu.biliH), string.Empty,"tipYes"))
			{
				// The main menu is reached through the "Loading" scene, with Globe.nameLevel and
				// MainMenu.menuState set before the load.
				MainMenu.menuState=MainMenu.STATE_MAIN;
				Globe.nameLevel="Mainmenu";
				Application.LoadLevel("Loading");
				MainMenu.isFirst=false;
			}
			
			if(GUI.Button(new Rect(Screen.width/2+imgTipBG.width*MainMenu.biliW/2-128*MainMenu.biliW,Screen.height/2+imgTipBG.height*MainMenu.biliH/2-64*MainMenu.biliH,128*MainMenu.biliW,64*MainMenu.biliH), string.Empty, "tipNo"))
			{
				// Declining returns to the pause window and freezes time again, because the pause
				// window's third button had set timeScale to 1.
				isTip=false;
				levelmenudisplay=true;
				Time.timeScale=0;
			}
		}else if(indexTip==1)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-imgTipStr1.width*MainMenu.biliW/2,Screen.height/2-imgTipStr1.height*MainMenu.biliH/2,(imgTipStr1.width+15)*MainMenu.biliW,imgTipStr1.height*MainMenu.biliH), imgTipStr1);
			if(GUI.Button(new Rect(Screen.width/2-imgTipBG.width*MainMenu.biliW/2,Screen.height/2+imgTipBG.height*MainMenu.biliH/2-64*MainMenu.biliH,128*MainMenu.biliW,64*MainMenu.biliH), string.Empty,"tipYes"))
			{
				// Accepting the coin prompt opens the shop window with id 88 in place of the
				// prompt.
				isShop=true;
				isTip=false;
			}
			
			if(GUI.Button(new Rect(Screen.width/2+imgTipBG.width*MainMenu.biliW/2-128*MainMenu.biliW,Screen.height/2+imgTipBG.height*MainMenu.biliH/2-64*MainMenu.biliH,128*MainMenu.biliW,64*MainMenu.biliH), string.Empty, "tipNo"))
			{
				isTip=false;
				MainMenu.menuState=MainMenu.STATE_MAIN;
				Globe.nameLevel="Mainmenu";
				Application.LoadLevel("Loading");
				MainMenu.isFirst=false;
			}
		}
	}
	
	/// <summary>
	/// Help menu with five stacked buttons, each 10 percent of the window height and placed 12.5
	/// percent apart.
	/// </summary>
	public void  helpmenu (){
		float but_left_pos;

		GUI.skin=ski1;
		if (PlayerPrefs.GetInt("SH_ipad")==0)
		but_left_pos=helpwindowfunRect.width*0.17f;
		else
		but_left_pos=helpwindowfunRect.width*0.1f;
		if(GUI.Button(new Rect(but_left_pos,helpwindowfunRect.height*0.125f,helpwindowfunRect.width*0.6f,helpwindowfunRect.height*0.1f),"再试一次")){
			// Time.timeScale is global and survives scene loads, so it is reset before reloading.
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevelName);
		}
		// The second and third buttons have the same effect: they unfreeze time, re-enable clicks
		// and close the help menu.
		if(GUI.Button(new Rect(but_left_pos,helpwindowfunRect.height*0.25f,helpwindowfunRect.width*0.6f,helpwindowfunRect.height*0.1f),"继续游戏")){
			Time.timeScale=1;
			raycast=true;
			helpscreen.displayhelpmenu=false;
			helpscreen.buttonon=true;
		}
		if(GUI.Button(new Rect(but_left_pos,helpwindowfunRect.height*0.375f,helpwindowfunRect.width*0.6f,helpwindowfunRect.height*0.1f),"设  置")){
			Time.timeScale=1;
			raycast=true;
			helpscreen.displayhelpmenu=false;
			helpscreen.buttonon=true;
		}
		if(GUI.Button(new Rect(but_left_pos,helpwindowfunRect.height*0.5f,helpwindowfunRect.width*0.6f,helpwindowfunRect.height*0.1f),"回主菜单")){
			Time.timeScale=1;
			// Unlike the other menu exits, this loads "Mainmenu" directly instead of going through
			// the "Loading" scene.
			Application.LoadLevel("Mainmenu");
			MainMenu.isFirst=false;
		}
		if(GUI.Button(new Rect(but_left_pos,helpwindowfunRect.height*0.625f,helpwindowfunRect.width*0.6f,helpwindowfunRect.height*0.1f),"退出游戏")){
			CmBillingAndroid.Instance.ExitWithUI();
		}
	}
	
	/// <summary>
	/// Pause window. Four buttons without text are drawn first, and the imgMenu images are drawn
	/// over them as labels.
	/// </summary>
	public void  escapewindowfun (){
		openfeintwidth=escapewindowfunRect.width*0.18f;
		// txt_left_pos is only computed on the non-iPad branch; otherwise it stays 0.
		float but_left_pos=0;float txt_left_pos=0;
		if(PlayerPrefs.GetInt("SH_ipad")==0)
		{
			but_left_pos=escapewindowfunRect.width/2-(imgMenu[0].width*2*MainMenu.biliW)/2;
			txt_left_pos=escapewindowfunRect.width/2-(imgMenu[0].width*3/2*MainMenu.biliW)/2;
		}
		else
			but_left_pos=escapewindowfunRect.width/2-(imgMenu[2].width*MainMenu.biliW)/2;

		if(!hiscorescreen)
			GUI.DrawTexture(new Rect((escapewindowfunRect.width)/2-(escapewindowfunRect.height*1.12f-56)/2,0,escapewindowfunRect.height*1.12f-56, escapewindowfunRect.height*1.12f+50-56), escapeBG,ScaleMode.StretchToFill);
		else
				GUI.DrawTexture(new Rect((escapewindowfunRect.width)/2-(escapewindowfunRect.height*1.12f-56)/2,0,escapewindowfunRect.height*1.12f-56, escapewindowfunRect.height*1.12f+50-56), escapeBG,ScaleMode.StretchToFill);

		GUI.skin=ski1;
		// Restart: the clock, time scale and clicks are restored before the current scene is
		// reloaded.
		if(GUI.Button(new Rect(but_left_pos,escapewindowfunRect.height*0.4f,imgMenu[0].width*2*MainMenu.biliW,imgMenu[0].height*MainMenu.biliH-10*MainMenu.biliH),string.Empty)){
			timer=true;
			Time.timeScale=1;
			raycast=true;
			Application.LoadLevel(Application.loadedLevelName);
			levelmenudisplay=false;
		}
		// Resume: returns to play in the same scene, without a reload.
		if(GUI.Button(new Rect(but_left_pos,escapewindowfunRect.height*0.525f,imgMenu[0].width*2*MainMenu.biliW,imgMenu[0].height*MainMenu.biliH-10*MainMenu.biliH),string.Empty)){
			timer=true;
			Time.timeScale=1;
			helpscreen.buttonon=true;
			raycast=true;
			levelmenudisplay=false;

		}
		// Leave: opens the prompt window with the current indexTip, which is 0 unless a failed
		// coin payment set it to 1.
		if(GUI.Button(new Rect(but_left_pos,escapewindowfunRect.height*0.65f,imgMenu[0].width*2*MainMenu.biliW,imgMenu[0].height*MainMenu.biliH-10*MainMenu.biliH),string.Empty)){
			Time.timeScale=1;
			isTip=true;
			levelmenudisplay=false;
			raycast=false;
		}
		if(GUI.Button(new Rect(but_left_pos,escapewindowfunRect.height*0.775f,imgMenu[0].width*2*MainMenu.biliW,imgMenu[0].height*MainMenu.biliH-10*MainMenu.biliH),string.Empty)){
			CmBillingAndroid.Instance.ExitWithUI();
		}
		// Label rows use 0.4 + 0.125*i of the window height, matching the button rows at 0.4,
		// 0.525, 0.65 and 0.775.
		for(int i=0;i<imgMenu.Length;i++)
		{
			GUI.DrawTexture(new Rect(txt_left_pos,escapewindowfunRect.height*(0.4f+0.125f*i)-5*MainMenu.biliH,imgMenu[i].width*3/2*MainMenu.biliW,imgMenu[i].height*MainMenu.biliH), imgMenu[i]);
		}
		
	}
	
	/// <summary>
	/// Sets delayvar after half a second of scaled time, which hides the end-of-level window.
	/// </summary>
	public IEnumerator  delayfunction (){
		yield return new WaitForSeconds (0.5f);
		delayvar=true;
	}
	
	/// <summary>
	/// Results window. It awards coins and stars once, updates the high score and level state,
	/// animates the bonus, and handles the next, replay and menu buttons.
	/// </summary>
	public void  windowfun (){
		string lev;
		string levnum;
		if(isAdd)
		{
			lev=Application.loadedLevelName;
			levnum=lev[lev.Length-2]+string.Empty+lev[lev.Length-1];	
			// A level number above the stored nextNum raises MainMenu.nextNum1 by one and saves
			// it, so finishing "Level04" with nextNum 3 stores 4.
			if(UnityBuiltins.parseInt(levnum)>PlayerPrefs.GetInt("nextNum",0))
			{
				MainMenu.nextNum1+=1;
				PlayerPrefs.SetInt("nextNum",MainMenu.nextNum1);
			}
			Debug.Log("curname1  === "+levnum+PlayerPrefs.GetInt("nextNum",0));
			// Coins are paid only while the level number is at most nextNum. The steps add up so
			// that a level's best result totals 30 coins for 3 stars, 25 for 2 and 15 for 1. For
			// example, 1 star (15), then 2 (+10), then 3 (+5) totals 30, and so does 1 star
			// followed directly by 3 (+15).
			if(finalscreen.starcount==3)
			{

				if(PlayerPrefs.GetInt("Star3"+UnityBuiltins.parseInt(levnum),0)!=1){

					if(UnityBuiltins.parseInt(levnum)<=PlayerPrefs.GetInt("nextNum",0)){
						
						if(PlayerPrefs.GetInt("Star2"+UnityBuiltins.parseInt(levnum),0)==1)
						{
							Debug.Log("asd 111111111111111111111111111111111" );
							Globe.countCoin+=5;
						}else if(PlayerPrefs.GetInt("Star1"+UnityBuiltins.parseInt(levnum),0)==1)
						{
							Debug.Log("asd 22222222222222222222222222222222222222" );
							Globe.countCoin+=15;
						}else if(PlayerPrefs.GetInt("Star3"+UnityBuiltins.parseInt(levnum),0)!=1)
						{
							Debug.Log("asd 333333333333333333333333333333333333333333" );
							Globe.countCoin+=30;
						}
					}
					PlayerPrefs.SetInt("Star3"+UnityBuiltins.parseInt(levnum),1);
				}
				// Saved whenever the result has 3 stars, even when no coins were added.
				PlayerPrefs.SetInt("countCoin",Globe.countCoin);
				
			}
			// A 2-star result pays once, and only if the level has never had 3 stars: +25 the first
			// time, or +10 when moving up from 1 star.
			if(finalscreen.starcount==2 && PlayerPrefs.GetInt("Star3"+UnityBuiltins.parseInt(levnum),0)!=1)
			{

				if(UnityBuiltins.parseInt(levnum)<=PlayerPrefs.GetInt("nextNum",0)){
					
					if(PlayerPrefs.GetInt("Star2"+UnityBuiltins.parseInt(levnum),0)!=1&&PlayerPrefs.GetInt("Star1"+UnityBuiltins.parseInt(levnum),0)!=1)
					{
						Debug.Log("asd 6666666666666666666666666666666666666666" );
						Globe.countCoin+=25;
					}else if(PlayerPrefs.GetInt("Star1"+UnityBuiltins.parseInt(levnum),0)==1&&PlayerPrefs.GetInt("Star2"+UnityBuiltins.parseInt(levnum),0)!=1)
					{
						Debug.Log("asd 77777777777777777777777777777777777777777" );
						Globe.countCoin+=10;
					}
				}
				PlayerPrefs.SetInt("countCoin",Globe.countCoin);
				PlayerPrefs.SetInt("Star2"+UnityBuiltins.parseInt(levnum),1);
				
			}
			// A 1-star result is recorded once, and only when no better result exists. It pays 15
			// coins while the level number is at most nextNum, as the 2- and 3-star results do.
			if(finalscreen.starcount==1&& PlayerPrefs.GetInt("Star3"+UnityBuiltins.parseInt(levnum),0)!=1&& PlayerPrefs.GetInt("Star2"+UnityBuiltins.parseInt(levnum),0)!=1&& PlayerPrefs.GetInt("Star1"+UnityBuiltins.parseInt(levnum),0)!=1)
			{
				if(UnityBuiltins.parseInt(levnum)<=PlayerPrefs.GetInt("nextNum",0)){
					Globe.countCoin+=15;
				}else{
					
				}
				PlayerPrefs.SetInt("countCoin",Globe.countCoin);
				PlayerPrefs.SetInt("Star1"+UnityBuiltins.parseInt(levnum),1);
			}
			isAdd=false;
		}
		openfeintwidth=windowfunRect.width*0.17f;
		float starsize=windowfunRect.width*0.09f*MainMenu.biliW;
		// The high score includes the final time bonus; beating it also stores the star count and
		// switches the background to finalmenubg[1] for the rest of this scene.
		if(displayscore+tempbonuspoint > PlayerPrefs.GetInt("SH_"+Application.loadedLevelName+"_hiscore")){
			PlayerPrefs.SetInt("SH_"+Application.loadedLevelName+"_hiscore",displayscore+tempbonuspoint);
			PlayerPrefs.SetInt("SH_"+Application.loadedLevelName+"_hiscore_star",finalscreen.starcount);
			
			hiscorescreen=true;
		}
		if(!hiscorescreen)
			GUI.DrawTexture(new Rect(0,0,windowfunRect.width*0.8f,windowfunRect.width*0.8f), finalmenubg[0],ScaleMode.StretchToFill);
		else
			GUI.DrawTexture(new Rect(0,0,windowfunRect.width*0.8f,windowfunRect.width*0.8f), finalmenubg[1],ScaleMode.StretchToFill);
		GUI.skin=ski1;
		// A "SH_" level value of 5 means unlocked but not yet completed. 4 means completed with 0
		// stars, and 1 to 3 is the best star count. A value here only ever goes up, except that 5
		// is replaced on the first finish and 4 by any finish with stars.
		if(PlayerPrefs.GetInt("SH_"+nextlevelname)==0)
		 PlayerPrefs.SetInt("SH_"+nextlevelname,5);
		
		if(PlayerPrefs.GetInt("SH_Level"+curname)==5)
			if(finalscreen.starcount!=0)
				PlayerPrefs.SetInt("SH_Level"+curname,finalscreen.starcount);
			else
				PlayerPrefs.SetInt("SH_Level"+curname,4);
		else
			if(finalscreen.starcount>PlayerPrefs.GetInt("SH_Level"+curname)||PlayerPrefs.GetInt("SH_Level"+curname)==4)// 当星级大于之前星级时
				if(finalscreen.starcount!=0)
				PlayerPrefs.SetInt("SH_Level"+curname,finalscreen.starcount);
				else
				PlayerPrefs.SetInt("SH_Level"+curname,4);

		// Writes 1 under the key named by nextchapter.
		if(setnextchapter==true){
		  PlayerPrefs.SetInt(nextchapter,1);
		 }
		// Once the bonus is drained, displaybonus is set exactly to tempbonuspoint, so any
		// rounding from the count-up disappears.
		if(bonuspoint<=0){
			bonuspoint=0;
			displaybonus=tempbonuspoint;}
		
		// Moves about 10000 points per second of scaled time from bonuspoint into displaybonus on
		// each call; at deltaTime 0.02 that is 200 per call.
		if(bonuspoint>0){
			bonuspoint-=Mathf.RoundToInt(Time.deltaTime*10000);
			displaybonus+=Mathf.RoundToInt(Time.deltaTime*10000);
		}
		
		// This total and the stored high score are drawn digit by digit with drawNum.
		float scoreall=displayscore+displaybonus;
		drawNum(new Rect(finalmenubg[0].width/3*MainMenu.biliW,windowfunRect.width*0.8f/3+25*MainMenu.biliH,23*MainMenu.biliW,23*MainMenu.biliH),string.Empty+scoreall);
		if(PlayerPrefs.GetInt("SH_ipad")==0)
		drawNum(new Rect(finalmenubg[0].width/3*MainMenu.biliW,windowfunRect.width*0.8f/3+68*MainMenu.biliH,23*MainMenu.biliW,23*MainMenu.biliH),string.Empty+PlayerPrefs.GetInt("SH_"+Application.loadedLevelName+"_hiscore"));
		else
		drawNum(new Rect(finalmenubg[0].width/3*MainMenu.biliW,windowfunRect.width*0.8f/3+68*MainMenu.biliH,23*MainMenu.biliW,23*MainMenu.biliH),string.Empty+PlayerPrefs.GetInt("SH_"+Application.loadedLevelName+"_hiscore"));
		
		GUI.skin=ski2;
		if(GUI.Button(new Rect( windowfunRect.width*0.15f/2-(windowfunRect.width*0.3f)/2,windowfunRect.width*0.8f/3-100*MainMenu.biliH- (windowfunRect.width*0.3f)/2, windowfunRect.width*0.3f, windowfunRect.width*0.3f),string.Empty)){
			if(nexleve==true)
			{
				lev=Application.loadedLevelName;
				// curname is recomputed here, which drops the "1" prefix set in Awake.
				curname=lev[lev.Length-2]+string.Empty+lev[lev.Length-1];

				Debug.Log("parseInt(curname)=="+UnityBuiltins.parseInt(curname));

				Debug.Log("PlayerPrefs.GetInt(nextNum,0)=="+PlayerPrefs.GetInt("nextNum",0));
				// From nextNum 3 on, reaching the frontier level without the "jihuo" pref set
				// calls Billing instead of moving on.
				if(PlayerPrefs.GetInt("nextNum",0)>=3&&PlayerPrefs.GetInt("jihuo",0) != 1&&(UnityBuiltins.parseInt(curname))>=PlayerPrefs.GetInt("nextNum",0)){// 激活

					Billing.setIndex(0);
					Billing.ae();
				}else{
					
					Debug.Log("(parseInt(curname)+1) == "+(UnityBuiltins.parseInt(curname)+1));
					Debug.Log("PlayerPrefs.GetInt(nextNum,0)=="+PlayerPrefs.GetInt("nextNum",0));
					// Moving past nextNum costs 30 coins and replaying a reached level is free:
					// finishing "Level05" with nextNum 5 costs 30 (6 > 5), and with nextNum 7 it
					// costs 0.
					int price=((UnityBuiltins.parseInt(curname)+1)>PlayerPrefs.GetInt("nextNum",0))?30:0;
					if(Globe.countCoin<price)
					{	
						// Setting delayvar hides the results window so that the coin prompt with
						// indexTip 1 can show alone.
						delayvar=true;
						indexTip=1;
						isTip=true;
					}else{
						delayvar=true;
						Globe.countCoin-=price;
						PlayerPrefs.SetInt("countCoin",Globe.countCoin);

						// The coins are deducted and saved before the next scene is loaded.
						Application.LoadLevel(nextlevelname);		//打开下一关
					}
				
				}
				
			}
			else{
				// This branch only runs for a level without a numbered successor; it sets the
				// credits prefs and loads "MainLevel".
				PlayerPrefs.SetInt("SH_credits",1);
				PlayerPrefs.SetInt("SH_chapter4screen",0);
				Application.LoadLevel("MainLevel");
			}
		}
		
		//重玩
		if(GUI.Button(new Rect( windowfunRect.width*0.15f/2+(windowfunRect.width*0.3f)-(windowfunRect.width*0.3f)/2,windowfunRect.width*0.8f/3 -100*MainMenu.biliH- (windowfunRect.width*0.3f)/2, windowfunRect.width*0.3f, windowfunRect.width*0.3f),string.Empty)){
				// Before reloading, the saved nextNum is raised to MainMenu.nextNum1 if it is
				// lower.
				if(MainMenu.nextNum1>PlayerPrefs.GetInt("nextNum",0))
				PlayerPrefs.SetInt("nextNum",MainMenu.nextNum1);
				Application.LoadLevel(Application.loadedLevelName);
		}
		
		//菜单
		if(GUI.Button(new Rect(windowfunRect.width*0.15f/2+(windowfunRect.width*0.6f)-(windowfunRect.width*0.3f)/2,windowfunRect.width*0.8f/3 -100*MainMenu.biliH- (windowfunRect.width*0.3f)/2, windowfunRect.width*0.3f, windowfunRect.width*0.3f),string.Empty)){
			Time.timeScale=1;
			MainMenu.menuState=MainMenu.STATE_SELECT;
			Globe.nameLevel="MainMenu";
			Application.LoadLevel("Loading");
			MainMenu.isFirst=false;
		}
		
		float star_topbuttom=	windowfunRect.width *0.8f /3+105*MainMenu.biliH;
		
		GUI.DrawTexture(new Rect(finalmenubg[0].width/3*MainMenu.biliW+20*MainMenu.biliW,windowfunRect.height-96*MainMenu.biliH, 32*MainMenu.biliW,32*MainMenu.biliH), objCoin);
		// Shows the next button's price, using the same 30-or-0 rule as the click handler.
		drawNum(new Rect(finalmenubg[0].width/3*MainMenu.biliW+52*MainMenu.biliW,windowfunRect.height-96*MainMenu.biliH, 32*MainMenu.biliW,32*MainMenu.biliH), string.Empty+((UnityBuiltins.parseInt(curname)+1)>PlayerPrefs.GetInt("nextNum",0)?30:0));
		GUI.skin=ski2;
		if(this.finalscreen.starcount==3)
		{
			GUI.Label (new Rect(finalmenubg[0].width/3*MainMenu.biliW,star_topbuttom,starsize/MainMenu.biliW,starsize/MainMenu.biliW), star[0]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[0]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize*2/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[0]);
		}
		if(this.finalscreen.starcount==2)
		{
			GUI.Label (new Rect(finalmenubg[0].width/3*MainMenu.biliW,star_topbuttom,starsize/MainMenu.biliW,starsize/MainMenu.biliW), star[0]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[0]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize*2/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[1]);
		}
		if(this.finalscreen.starcount==1)
		{
			GUI.Label (new Rect(finalmenubg[0].width/3*MainMenu.biliW,star_topbuttom,starsize/MainMenu.biliW,starsize/MainMenu.biliW), star[0]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[1]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize*2/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[1]);
		}
		if(this.finalscreen.starcount==0)
		{
			GUI.Label (new Rect(finalmenubg[0].width/3*MainMenu.biliW,star_topbuttom,starsize/MainMenu.biliW,starsize/MainMenu.biliW), star[1]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[1]);
			GUI.Label (new Rect(finalmenubg[0].width*MainMenu.biliW/3+starsize*2/MainMenu.biliW, star_topbuttom, starsize/MainMenu.biliW, starsize/MainMenu.biliW), star[1]);
		}
		
		GUI.DrawTexture(new Rect(finalmenubg[0].width/3*MainMenu.biliW,windowfunRect.width*0.8f/3 -15*MainMenu.biliH-10*MainMenu.biliH, 32*MainMenu.biliW,32*MainMenu.biliH), objCoin);
		// Current coin balance, shown after the results bookkeeping above has updated it.
		drawNum(new Rect((finalmenubg[0].width/3+42)*MainMenu.biliW,windowfunRect.width*0.8f/3 -15*MainMenu.biliH-10*MainMenu.biliH, 32*MainMenu.biliW,32*MainMenu.biliH), string.Empty+Globe.countCoin);
	}
	
	/// <summary>
	/// Each call moves 100 points from score to displayscore, since wait almost always exceeds
	/// 0.0001. A score of 1000 needs ten calls.
	/// </summary>
	public void  animscorefun (){
		wait+=Time.deltaTime;
		if(wait>0.0001f)
		{
			wait=0;
			displayscore += 100;
			score-=100;
			if(score<=0){
				score=0;
			}
		}
		
	}
	
	/// <summary>
	/// Precondition: tex contains only decimal digits, because each character's value is used as
	/// the index into intImg, which holds ten entries.
	/// </summary>
	public void  drawNum (Rect rect1,string tex){
		char[] chr=tex.ToCharArray();
		for(int i=0;i<chr.Length;i++)
		{
			int tempnum=UnityBuiltins.parseInt(string.Empty+chr[i]);
			// Digits are placed side by side, each one rect1.width to the right of the previous
			// one.
			GUI.DrawTexture(new Rect(rect1.x+rect1.width*i,rect1.y,rect1.width,rect1.height), intImg[tempnum]);
		}
	}
	
	/// <summary>
	/// Shop window with seven buy buttons and a close button; positions are in design units scaled
	/// by MainMenu.biliW and biliH.
	/// </summary>
	public void  drawShop (){
		GUI.DrawTexture(new Rect(0,0,windowShop.width,windowShop.height),backShop,ScaleMode.StretchToFill);
		for(int i=0;i<7;i++)
		{
			// Items 0 to 3 form the top row, at left 55+157*k and top 89. Items 4 to 6 form the
			// second row, at left 85+205*k and top 219; for example, i=5 gives left 290.
			int left=(i/4!=0)?85+205*(i%4):55+157*(i%4);
			int top=89+130*(i/4);
			if(GUI.Button(new Rect(left*MainMenu.biliW,top*MainMenu.biliH,115*MainMenu.biliW,115*MainMenu.biliH), string.Empty,"about")){
				// The item id sent to Billing is i+2, so the buttons send "2" through "8".
				Billing.ShopBilling(string.Empty+(i+2));
			}
		}
		if(GUI.Button(new Rect(windowShop.width-(90*MainMenu.biliW),0,70*MainMenu.biliW,70*MainMenu.biliH),string.Empty,"about")){
			isShop=false;
			// Clearing delayvar lets the results window show again after the shop closes.
			delayvar=false;
		}
	}
	
	/// <summary>
	/// Input loop that runs once per frame; clicks are only handled while raycast is true, which
	/// every pause and menu state sets false.
	/// </summary>
	public IEnumerator Main (){
		while(true){
			RaycastHit hitt;
			mousepos=Input.mousePosition;
			
			if(raycast){
				if(Input.GetMouseButtonDown (0)){
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					// Only hits within 600 units of the main camera count.
					if (Physics.Raycast (ray, out hitt,600.0f)){
						
						// Destroy is deferred to the end of the frame, so the second name check
						// below can still read the hit object.
						if(hitt.collider.gameObject.name==@object&&dont){
							UnityEngine.Object.Destroy(hitt.collider.gameObject);
							audio.PlayOneShot(disappear);
						}
						if(destroyjail&&hitt.collider.gameObject.name==object1&&dont){
							UnityEngine.Object.Destroy(hitt.collider.gameObject);
							// Points added here are shown gradually by animscorefun, and the
							// results window waits until they have all been shown.
							score+=1000;
						}
						
					}
				}
				if(!Input.GetMouseButtonDown ( 0))
				ones=true;
				
			}
			
			yield return null;
		}
	}

}
