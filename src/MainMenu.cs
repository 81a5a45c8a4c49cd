/*
 * Draws and drives a resolution-scaled IMGUI main menu from a single static state value. OnGUI
 * dispatches on menuState to one draw method per screen, and buttons in those methods change that
 * state. Progress is read from PlayerPrefs: "nextNum" unlocks maps and levels, "jihuo" gates
 * everything past the fourth level, and per-level star counts choose tile textures. The shop, the
 * level tip and billing run outside this class; opening the shop or tip calls setEnabled(false),
 * which greys out every menu control until setEnabled(true) is called again.
 */
using UnityEngine; 
[System.Serializable]
public class MainMenu : MonoBehaviour
{
		[System.NonSerialized]
	public static bool isFirst = true; 
		[System.NonSerialized]
	public static bool isMenu; 
	public Billing bill;

	public AudioSource music; 
	public GUISkin skinMain; 
	public GUISkin skinBack; 
	public GUISkin skinB; 
	public string moregame = string.Empty; 
	/// <summary>
	/// Scratch tile position, rewritten for each tile by drawSelectBig and drawSelect.
	/// </summary>
	private float x; 
	private float y;
	public Texture menuBG;//主菜单背景图
	public Texture2D aboutstr;
	public Texture lockMap; 
	public Texture lockLevel;
	/// <summary>
	/// Map chosen in drawSelectBig; drawSelect uses it as the tens digit of each level number.
	/// </summary>
	public int idWindow = 0; 
	public string[] strName = new string[] {"丛林", "草原", "湖泊"}; 
	public Texture2D[] imgMenu; 
	public Texture2D title; 
	public Texture2D BuAbout; 
	public Texture2D BuHelp; 

	public Texture2D[] menuBMap;
	public Texture2D[] menuSMap0;//解锁关卡 
	public Texture2D[] menuSMap1; //点击关卡 
	public Texture2D[] menuSMap2; //关卡
	public Texture2D tipImg;//提示背景图 
	public Texture2D[] tipStr;//提示文字图 
	public Texture2D[] imgHelp;//帮助图片
	//声音设置图片
	public Texture2D imgMusicV; 
	public float musicValue = 0f;
	public Texture2D imgMusicXV; 
	public float musicxValue = 0f; 
	//屏幕
	private static int guiDepth = 0; 
	Vector2 scrollPosition;//大地图的移动
	Touch touch;//手指
		[System.NonSerialized]
	public static float biliW;//比例不变+
		[System.NonSerialized]
	public static float biliH;//比例不变
		[System.NonSerialized]
	public static int nextNum = 0; 
		[System.NonSerialized]
	public static int nextNum1 = 0; 

	Rect windowTip;
	string str; 
	int time1;//防止双击跳转场景 
	/// <summary>
	/// Index into imgHelp; drawMain resets it to 0 before entering help, and drawHelp only
	/// increments it while it is below imgHelp.Length - 1.
	/// </summary>
	int displaynum;//帮助图片数量 
	bool isMusic; 
	Rect windowShop;//商店属性 
	public GameObject tipIn; 

	[System.NonSerialized]
	private static bool isDown; 
	public Texture2D BuShop; 
	public GameObject objShop;
		[System.NonSerialized]
	public static bool isJifei; 
	public static void setGUIdepth(int depth) { 
		guiDepth = depth; }

	public static void setEnabled(bool isEn) {
	isDown = isEn; } 

	/// <summary>
	/// Restored by tip case 2. It is private and never assigned in this class, so it keeps 0, which
	/// equals STATE_MAIN.
	/// </summary>
	private byte beforeState;

	/// <summary>
	/// Coins default to 60 when no "countCoin" pref exists, and the menu starts with its controls
	/// enabled.
	/// </summary>
	public virtual void Awake() { 
		Debug.Log("isFirst == " + isFirst);
		Globe.countCoin = PlayerPrefs.GetInt("countCoin", 60);
		// 默认金币60 保存在本地
		Shop.setMenuGame(0);
		 guiDepth = 0;   
		setEnabled(true); 
	}

	public virtual void Start() { 
		//计算比例
		biliW = Screen.width / 800f; 
		biliH = Screen.height / 480f;
		scrollPosition[0] = 50; 
		scrollPosition[1] = 50; 
		// 是否解锁 

		//取出记录状态 
		//判断当前玩家所有过关的关卡关卡数
		if (isJiesuo) 
			PlayerPrefs.SetInt("nextNum", 70); 
		// When isJiesuo is set the stored progress is first overwritten with 70, so nextNum / 10 =
		// 7 maps open.
		nextNum = PlayerPrefs.GetInt("nextNum", 0); 
		//获取计费
		if (Application.platform == RuntimePlatform.Android) 
		{ 
			// Both volume prefs become 1 or 0 from the SDK's music flag, overwriting any saved
			// slider values.
			if (isFirst) 
			{ //初始化音乐选项
				if (CmBillingAndroid.Instance.IsMusicEnabled()) 
				{
				PlayerPrefs.SetFloat("music", 1f); 
				PlayerPrefs.SetFloat("musicx", 1f); 
				} 
				else 
				{ 
				PlayerPrefs.SetFloat("music", 0); 
				PlayerPrefs.SetFloat("musicx", 0); 
				}
				//初始化计费
			} 
			CmBillingAndroid.Instance.InitializeApp();
		}

			// A missing "music" pref gives volume 0, so music is silent until drawSet stores a
			// value.
			music.volume = PlayerPrefs.GetFloat("music", 0);

		Debug.Log("music.volume==" + music.volume); 
	} 
		[System.NonSerialized]
	public static int menuState = STATE_MAIN; 
		[System.NonSerialized]
	public static int STATE_MAIN = 0; //主菜单 continue set help exit
		[System.NonSerialized]
	public static int STATE_SELECT = 2; //选择页面 00... 10...
		[System.NonSerialized]
	public static int STATE_TIP = 4; //提示页面 
		[System.NonSerialized]
	public static int STATE_ABOUT = 6; //关于  
		[System.NonSerialized]
	public static int STATE_HELP = 8; //帮助 
		[System.NonSerialized]
	public static int STATE_SET = 10; //设置 
		[System.NonSerialized]
	public static int STATE_SELECTBIG = 12; //地图选择大地图 
		[System.NonSerialized]
	public static int STATE_EXIT = 14;
		[System.NonSerialized]
	public static int indexTip = 0; //选择关卡其实不允许提示图片 
		[System.NonSerialized]
	public static bool isJihuo; 
		[System.NonSerialized]
	public static bool isJiesuo; 

	public virtual void Update() { 
		//用来移动大地图三个一行到每一行结尾
		if (menuState == STATE_SELECTBIG && Input.GetMouseButton(0)) { 
			// While the map screen is held, the horizontal scroll is set to one map width in
			// screen pixels.
			scrollPosition[0] = menuBMap[0].width * biliW; 
		} 

		if (Application.platform == RuntimePlatform.Android) 
		{
			// On Android the back key hands exit to the billing SDK's exit dialog instead of the
			// STATE_EXIT screen.
			if(Input.GetKeyDown(KeyCode.Escape))
				CmBillingAndroid.Instance.ExitWithUI();
		}
	}

	public virtual void OnGUI() { 
		// Applies to all controls drawn in this frame, including the back buttons.
		GUI.enabled = isDown;
		//背景图
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuBG); 
		//根据状态去选择对应的绘制工具
		if (menuState == STATE_MAIN) { 
			drawMain(); 
		} else if (menuState == STATE_SELECT) { 
			// The level grid is clipped to the screen minus the bottom 128 scaled pixels, which
			// hold the back button and title.
			GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height - 128 * biliH)); 
			drawSelect(); 
			GUI.EndGroup(); 
			GUI.skin = skinBack; 
			if (GUI.Button(new Rect(0, Screen.height - 100 * biliH, 100 * biliW, 100 * biliH), string.Empty)) 
			menuState = STATE_SELECTBIG; 
			GUI.DrawTexture( new Rect( Screen.width - title.width * biliW, Screen.height - title.height * 1.5f * biliH, title.width * biliW, title.height * 1.5f * biliH ), title); }
		else if (menuState == STATE_TIP) {
		// A value above 255 wraps in this cast.
		tip((byte)indexTip); } 
		else if (menuState == STATE_ABOUT) { drawAbout(); } 
		else if (menuState == STATE_HELP) { drawHelp(); } 
		else if (menuState == STATE_SET) { drawSet(); } 
		else if (menuState == STATE_SELECTBIG) { drawSelectBig(); } 
		else if (menuState == STATE_EXIT) exit(); 
	}

	public virtual void drawSelectBig() { 
		for (int i = 0; i < menuBMap.Length; i++) { 
			// Four maps per row, each slot 1.25 map widths apart after a one-width margin; for i =
			// 0 x is w, and for rows after the first the next line shifts x one slot right and
			// uses a quarter-width margin, so i = 4 gives 1.25w + 0.25w = 1.5w.
			x = (i % 4) * (menuBMap[i].width * biliW + menuBMap[i].width * biliW / 4) + menuBMap[i].width * biliW; 
			y = (i / 4) * (menuBMap[i].height * biliH + 20 * biliH) + menuBMap[i].height * biliH * 3 / 2; 
			if (i >= 4) x = ((i % 4) + 1) * (menuBMap[i].width * biliW + menuBMap[i].width * biliW / 4) + menuBMap[i].width * biliW / 4; 
			// With nextNum = 25, 25 / 10 = 2, so maps 0 to 2 are clickable and map 3 on is drawn
			// with a lock button that does nothing.
			if (i > nextNum / 10) { GUI.DrawTexture(new Rect(x, y, menuBMap[i].width * biliW, menuBMap[i].height * biliH), menuBMap[i]); 
			if (GUI.Button(new Rect(x, y, lockMap.width * biliW, lockMap.height * biliH), lockMap)) { } 
			} 
			else { if (GUI.Button(new Rect(x, y, menuBMap[i].width * biliW, menuBMap[i].height * biliH), menuBMap[i])) { idWindow = i; menuState = STATE_SELECT; } } 
		} 
		GUI.DrawTexture(new Rect(0, 0, title.width * biliW, title.height * 1.5f * biliH), title); 
		GUI.skin = skinBack; 
		// The back button shares one 100x100 scaled corner rect in every screen that has one.
		if (GUI.Button(new Rect(0, Screen.height - 100 * biliH, 100 * biliW, 100 * biliH), string.Empty)) 
			menuState = STATE_MAIN; 
	}
	public virtual void drawAbout()
	{
		GUI.skin = skinBack; 
		if (GUI.Button(new Rect(0, Screen.height - 100 * biliH, 100 * biliW, 100 * biliH), string.Empty)) menuState = STATE_MAIN; 
		//1610 886
		GUI.DrawTexture(new Rect((Screen.width - aboutstr.width * biliW) / 2, (Screen.height - aboutstr.height * biliH) / 2, aboutstr.width * biliW, aboutstr.height * biliH), aboutstr); 
	}

	public virtual void drawHelp() { 
		GUI.skin = skinBack; 
		GUI.DrawTexture(new Rect( Screen.width / 2 - (imgHelp[displaynum].width * biliW /2), Screen.height / 2 - (imgHelp[displaynum].height * biliH / 2), imgHelp[displaynum].width * biliW, imgHelp[displaynum].height * biliH ), imgHelp[displaynum]); 
		// "helpYes" advances to the next page, or returns to the main menu from the last page.
		if (GUI.Button(new Rect( Screen.width / 2 - (imgHelp[displaynum].width / 6 * biliW), Screen.height / 2 - (imgHelp[displaynum].height / 2 * biliH) + (imgHelp[displaynum].height / 12 * biliH), imgHelp[displaynum].width / 3  * biliW, imgHelp[displaynum].height / 3 * biliH ),string.Empty,"helpYes")) if (displaynum >= imgHelp.Length - 1) menuState = STATE_MAIN; 
		else displaynum++; 
		// This button reads displaynum after the line above may have incremented it, so in that
		// frame it is positioned from the next page's size.
		if (GUI.Button(new Rect( Screen.width / 2 + (imgHelp[displaynum].width / 4 * biliW), Screen.height / 2 - (imgHelp[displaynum].height / 2 * biliH) + (imgHelp[displaynum].height / 12 * biliH) + 20 * biliH, imgHelp[displaynum].width / 3 * biliW, imgHelp[displaynum].height / 3 * biliH), string.Empty, "helpNo")) menuState = STATE_MAIN; 
		if (GUI.Button(new Rect(0, Screen.height - 100 * biliH, 100 * biliW, 100 * biliH), string.Empty)) menuState = STATE_MAIN; 
	}

	public virtual void drawSet() { 
		// Each slider's displayed value is read from PlayerPrefs every frame, so a value is kept
		// only if it is written back.
		GUI.skin = skinBack; 
//声音图标
		GUI.DrawTexture(new Rect(Screen.width / 2 - imgMusicV.width * 2 * biliW, Screen.height / 2 - imgMusicV.height * 2 * biliH, imgMusicV.width * biliW * 2, imgMusicV.height * biliH * 2), imgMusicV); 
		//获取调节音量大小//居中显示背景音乐游标//
		musicValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 + 20 * biliW, Screen.height / 2 - imgMusicV.height * 2 * biliH + (imgMusicV.height * 2 * biliH / 2), 226 * biliW, 100 * biliH), PlayerPrefs.GetFloat("music", 0), 0, 1);
		
		//星星图标
		GUI.DrawTexture(new Rect(Screen.width / 2 - imgMusicXV.width * 2 * biliW, Screen.height / 2 + imgMusicV.height * 2 * biliH, imgMusicXV.width * 2 * biliW, imgMusicXV.height * 2 * biliH), imgMusicXV); 
		// The second slider's value is stored every frame regardless of playback.
		musicxValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 + 20 * biliW, Screen.height / 2 + imgMusicV.height * 2 * biliH + (imgMusicV.height * 2 * biliH / 2), 226 * biliW, 100 * biliH), PlayerPrefs.GetFloat("musicx", 0), 0, 1); //之前的项目不太注释不对数量的音效 
		PlayerPrefs.SetFloat("musicx", musicxValue);
		//根据播放器当前的状态开启\关闭声音
		if(music.isPlaying) 
		{ 
			// Only while music is playing is the first slider stored; otherwise the next frame
			// redraws it at the stored value.
			music.volume = musicValue; 
			PlayerPrefs.SetFloat("music", musicValue); 
		} 
		//返回按钮
		if(GUI.Button(new Rect(0, Screen.height - 100 * biliH, 100 * biliW, 100 * biliH), string.Empty)) 
			menuState = STATE_MAIN; 
		GUI.DrawTexture(new Rect(0, 0, title.width * biliW, title.height * 1.5f * biliH), title); 
 
	}
	public virtual void drawMain() { 
		///设置按钮参数
		GUI.skin = skinMain; 
		// The four menu buttons share one column; each is offset by k * (imgMenu[0].height + 20)
		// scaled, with k = 1 to 4 for map select, settings, the moregame URL and exit.
		if (GUI.Button(new Rect(Screen.width / 2 - imgMenu[0].width * 2 * biliW / 2, Screen.height / 2 - (imgMenu[0].height) * 5 * biliH / 2 - (imgMenu[0].height) * 1.5f * biliH / 4 + (title.height) * 0.75f * biliH / 4 + ((imgMenu[0].height + 20f) *1) * biliH, imgMenu[0].width * 2 * biliW, imgMenu[0].height * 1.5f * biliH), string.Empty)) { 
			menuState = STATE_SELECTBIG; 
			//显示关卡可以跳转到下一个场景
			Debug.Log("继续游戏"); 
		} 
		if (GUI.Button(new Rect(Screen.width / 2 - imgMenu[0].width * 2 * biliW / 2, Screen.height / 2 - (imgMenu[0].height) * 5 * biliH / 2 - (imgMenu[0].height) * 1.5f * biliH / 4 + (title.height) * 0.75f * biliH / 4 + ((imgMenu[0].height + 20f) *2) * biliH, imgMenu[0].width * 2 * biliW, imgMenu[0].height * 1.5f * biliH), string.Empty)) { menuState = STATE_SET; 
			Debug.Log("游戏设置"); 
		} 
		if (GUI.Button(new Rect(Screen.width / 2 - imgMenu[0].width * 2 * biliW / 2, Screen.height / 2 - (imgMenu[0].height) * 5 * biliH / 2 - (imgMenu[0].height) * 1.5f * biliH / 4 + (title.height) * 0.75f * biliH / 4 + ((imgMenu[0].height + 20f) *3) * biliH, imgMenu[0].width * 2 * biliW, imgMenu[0].height * 1.5f * biliH), string.Empty)) { 
			Application.OpenURL(moregame); Debug.Log("更多游戏"); 
		} 
		// Exit calls CmBillingAndroid on every platform, unlike Update, which checks for Android
		// first.
		if (GUI.Button(new Rect(Screen.width / 2 - imgMenu[0].width * 2 * biliW / 2, Screen.height / 2 - (imgMenu[0].height) * 5 * biliH / 2 - (imgMenu[0].height) * 1.5f * biliH / 4 + (title.height) * 0.75f * biliH / 4 + ((imgMenu[0].height + 20f) *4) * biliH, imgMenu[0].width * 2 * biliW, imgMenu[0].height * 1.5f * biliH), string.Empty)) { 
			//退出按钮
			CmBillingAndroid.Instance.ExitWithUI();
			Debug.Log("退出游戏"); 
		} 
		//绘制信息
		for(int i=0;i<imgMenu.Length;i++)
		{
			//绘制标题
			if (i == 1) continue; 
			// imgMenu[1] is skipped; slot (i < 1 ? i : i - 1) + 1 maps i = 0, 2, 3, 4 to rows 1,
			// 2, 3, 4, matching the buttons above.
			GUI.DrawTexture(new Rect(Screen.width / 2 - imgMenu[i].width * biliW / 2, Screen.height / 2 - (imgMenu[i].height) * 5 * biliH / 2 + ((imgMenu[i].height + 20f) *((i<1?i:i-1) + 1) * biliH )- 5*biliH +(title.height) * 0.75f * biliH / 4, imgMenu[i].width * biliW, imgMenu[i].height * biliH), imgMenu[i]); 
		} 
		GUI.DrawTexture(new Rect(0, 0, title.width * biliW, title.height * 1.5f * biliH), title); 
		// The help image is drawn bottom right and the shop image bottom left, both sized from
		// BuAbout.
		GUI.DrawTexture(new Rect(Screen.width - BuAbout.width * biliW * 2, Screen.height - BuAbout.height * biliH, BuAbout.width * biliW, BuAbout.height * biliH), BuHelp); 
		GUI.DrawTexture(new Rect( 0, Screen.height - BuAbout.height * biliH, BuAbout.width * biliW, BuAbout.height * biliH), BuShop); 
		if (GUI.Button(new Rect(Screen.width - BuAbout.width * 2 * biliW, Screen.height - BuAbout.height * biliH, BuAbout.width * biliW, BuAbout.height * biliH), string.Empty,"help")) { 
			displaynum = 0; 
			menuState = STATE_HELP; 
		} 
		// Opens the shop object and disables this menu's controls in one click.
		if (GUI.Button(new Rect( 0, Screen.height - BuAbout.height * biliH, BuAbout.width * biliW, BuAbout.height * biliH), string.Empty,"help")) { 
			objShop.active = true; setEnabled(false); 
		} 
	} 
	/// <summary>
	/// Confirmation dialog using tipStr[1]; yes quits the application, no returns to the main menu.
	/// </summary>
	public virtual void exit() { 
		GUI.skin = skinMain; 
		GUI.DrawTexture(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 - tipImg.height * biliH / 2, tipImg.width * biliW, tipImg.height * biliH), tipImg, ScaleMode.StretchToFill); 
		GUI.DrawTexture(new Rect(Screen.width / 2 - tipStr[1].width * biliW / 2, Screen.height / 2 - tipStr[1].height * biliH / 2, ( tipStr[1].width + 15) * biliW, tipStr[1].height * biliH), tipStr[1], ScaleMode.StretchToFill); 
		if (GUI.Button(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128 * biliW, 64 * biliH), string.Empty, "yes")) 
		Application.Quit(); 
		if (GUI.Button(new Rect(Screen.width / 2 + tipImg.width * biliW / 2 - 128 * biliW, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128*biliW, 64*biliH), string.Empty, "No")) 
		menuState = STATE_MAIN; 
	} 
	/// <summary>
	/// Draws the shared panel and tipStr[i], then chooses buttons by i: 0 restarts progress, 1
	/// shows only the panel, 2 starts billing, and any other value offers the shop.
	/// </summary>
	public virtual void tip(byte i) { 
		GUI.skin = skinMain; 
		GUI.DrawTexture(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 - tipImg.height * biliH / 2, tipImg.width * biliW, tipImg.height * biliH), tipImg, ScaleMode.StretchToFill); 
		GUI.DrawTexture(new Rect(Screen.width / 2 - tipStr[i].width * biliW / 2, Screen.height / 2 - tipStr[i].height * biliH / 2, (tipStr[i].width + 15) * biliW, tipStr[i].height * biliH), tipStr[i], ScaleMode.StretchToFill); 

		//判断默认标志位 接下哪个界面
		if(i == 0) { 
			// Case 0 draws the same panel and text a second time before its buttons.
			GUI.skin = skinMain; 
			GUI.DrawTexture(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 - tipImg.height * biliH / 2, tipImg.width * biliW, tipImg.height * biliH), tipImg, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(Screen.width / 2 - tipStr[i].width * biliW / 2, Screen.height / 2 - tipStr[i].height * biliH / 2, (tipStr[i].width + 15) * biliW, tipStr[i].height * biliH), tipStr[i], ScaleMode.StretchToFill);
			if (GUI.Button(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128 * biliW, 64 * biliH), string.Empty, "yes")) { 
				// Confirming erases stored progress and loads the first level through the Loading
				// scene.
				Globe.nameLevel = "Level01"; //初始化第一关
				nextNum1 = 0;
				PlayerPrefs.SetInt("nextNum", 0); // 重置关卡
				Application.LoadLevel("Loading"); 
			}
			if (GUI.Button(new Rect(Screen.width / 2 + tipImg.width * biliW / 2 - 128 * biliW, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128*biliW, 64*biliH), string.Empty, "No")) menuState = STATE_MAIN; }
		else if(i == 1) return; 
		else if(i == 2) { 
			// Both buttons return to beforeState; yes also calls Billing with index 1.
			if (GUI.Button(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128 * biliW, 64 * biliH), string.Empty, "yes")) { 
				             Debug.Log ("跳转到解锁计费");
			menuState = beforeState;
			Billing.setIndex(1);
			Billing.ae();} 
			if (GUI.Button(new Rect(Screen.width / 2 + tipImg.width * biliW / 2 - 128 * biliW, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128*biliW, 64*biliH), string.Empty, "No")) menuState = beforeState; } 
		else { 
			// Yes goes to level select while the shop opens over it with this menu disabled.
			if (GUI.Button(new Rect(Screen.width / 2 - tipImg.width * biliW / 2, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128 * biliW, 64 * biliH), string.Empty, "yes")) { 
				menuState = STATE_SELECT; 
				objShop.active = true; 
				setEnabled(false); 
			} 
			if (GUI.Button(new Rect(Screen.width / 2 + tipImg.width * biliW / 2 - 128 * biliW, Screen.height / 2 + tipImg.height * biliH / 2 - 64 * biliH, 128*biliW, 64*biliH), string.Empty, "No")) menuState = STATE_MAIN; } 
	} 
	/// <summary>
	/// Shows ten level tiles for map idWindow, each chosen by lock state and the star record of its
	/// level name.
	/// </summary>
	public virtual void drawSelect() { 
	//中间的选择关卡选项
		GUI.skin = skinMain; 
		Debug.Log ("idWindow=="+idWindow);
		// Five tiles per row at 168-unit steps across and 158 down; i = 7 lands at x = 336 *
		// biliW, y = 158 * biliH.
		for(int i=0; i<3 * 2 + 4; i++) { 
			x = (i % 5) * (128 * biliW + 40 * biliW); 
			y = (i / 5) * (128 * biliH + 30 * biliH); 
			string index = null; 
			// Names are zero-padded for two digits. Map 0 gives "Level01".."Level09", and slot 9
			// gives "Level10". Map 1, slot 4 gives "Level15". The same rule is repeated below, where
			// TipIn.indexLevel is set, and must stay in step with it.
			if(idWindow > 0 || i == 9) index = "Level" + (idWindow * 10 + i + 1); 
			else index = "Level0" + (idWindow * 10 + i + 1); 
			// A tile is locked when its map is at or past the progress map and its index exceeds
			// nextNum, or when it is past global index 3 without "jihuo" = 1. With nextNum = 12 on
			// map 1, slot 2 (index 12) is open and slot 3 (index 13) is locked.
			if((idWindow >= (nextNum / 10) && idWindow * 10 + i > nextNum) || (idWindow * 10 + i > 3 && PlayerPrefs.GetInt("jihuo", 0) != 1)) GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), lockLevel); 
			else { 
				Debug.Log(PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1));
				Debug.Log("第" + index + "关" + "有" + PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1) + "个星星");
				// menuSMap0 holds five blocks of ten: block 4 for three stars, 3 for two, 2 for
				// one, 1 for zero, and block 0 for no record (-1) or any other value, so it needs
				// at least 50 entries.
				if (PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1) == 3) { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap0[i + 10 * 4]); 
				} else if (PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1) == 2) { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap0[i + 10 * 3]); 
				} else if (PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1) == 1) { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap0[i + 10 * 2]); 
				} else if (PlayerPrefs.GetInt("SH_" + index + "_hiscore_star", -1) == 0) { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap0[i + 10 * 1]); 
				} else { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap0[i]); 				
				} 
				// RepeatButton returns true on each frame the tile is held, so the code below can
				// run many times per press.
				if (GUI.RepeatButton(new Rect(x, y, 128 * biliW, 128 * biliH),string.Empty, "Map")) { 
					GUI.DrawTexture(new Rect(x, y, 128 * biliW, 128 * biliH), menuSMap1[i]); 
					time1++; 
					nextNum1 = idWindow * 10 + i; 
					if(time1 >= 1) { 
						// Without activation, slot 3 is reached only on map 0, since on other maps
						// it is already locked by the condition above; it opens billing instead of
						// a level.
						if(i == 3 && PlayerPrefs.GetInt("jihuo", 0) != 1){
							//弹出计费
							isMenu = true;
							// isJifei stops the held button from calling Billing again on later
							// frames.
							if(!isJifei) { 
								Billing.setIndex(0);
								Billing.ae();
								isJifei = true; 
							} 
						} else { 
							if(idWindow > 0 || i == 9) TipIn.indexLevel = "Level" + (idWindow * 10 + i + 1); 
							else TipIn.indexLevel = "Level0" + (idWindow * 10 + i + 1); 
							// Levels already passed (index below nextNum) load at once; Level05
							// loads when nextNum is 5, while Level06 shows the tip object.
							if(nextNum1 < nextNum) { Globe.nameLevel = TipIn.indexLevel; 
								Application.LoadLevel("Loading"); 
							} 
							else { GUI.depth = 0; 
								// The tip object appears over a disabled menu.
								setEnabled(false); 
								tipIn.active = true; 
							} 
							time1 = 0; 
						} 
					} 
				} 
			} 
		} 
	}
}
