// One short test a job of ../shared/DESIGN.md, in its order.
using UnityEngine;
using Xunit;

public class Jobs : Play
{
	/// <summary>
	/// Reads the live AudioSource volume on the MainMenu object. Outside a scene holding that
	/// object, Find returns null and this throws.
	/// </summary>
	static float Volume { get { return Find("MainMenu").GetComponent<AudioSource>().volume; } }

	[Fact]
	public void Start_sets_coins_volumes_and_billing()
	{
		// Play's constructor has just reset the engine and loaded Mainmenu, so these are
		// first-launch values. With 0 as the default, reading 1f shows that the launch wrote the
		// key.
		Assert.Equal(60, Globe.countCoin);
		Assert.Equal(1f, PlayerPrefs.GetFloat("music", 0));
		Assert.Equal(1f, PlayerPrefs.GetFloat("musicx", 0));
		Assert.Equal(1f, Volume);
		Assert.Contains("billing init", Output);

		// Back from a level: saved coins and volume stand.
		MainMenu.isFirst = false;
		// Prefs are written before Load so the rebuilt menu starts from them; with isFirst false,
		// the saved 12 coins and 0.25 volume must survive.
		PlayerPrefs.SetInt("countCoin", 12);
		PlayerPrefs.SetFloat("music", 0.25f);
		Load("Mainmenu");
		Assert.Equal(12, Globe.countCoin);
		Assert.Equal(0.25f, Volume);
	}

	[Fact]
	public void Main_menu_buttons()
	{
		// The second argument picks the nth matching drawn line, so skinMain 0 to 3 are different
		// buttons. Each sub-menu is left with skinBack before the next one is tried.
		Tap("Button skinMain", 0);
		Assert.Equal(MainMenu.STATE_SELECTBIG, MainMenu.menuState);
		Tap("Button skinBack");
		Tap("Button skinMain", 1);
		Assert.Equal(MainMenu.STATE_SET, MainMenu.menuState);
		Tap("Button skinBack");
		Tap("Button skinMain", 2);
		Assert.Contains("open moregame", Output);
		Tap("Button help", 0);
		Assert.Equal(MainMenu.STATE_HELP, MainMenu.menuState);
		Tap("Button skinBack");

		// While the shop is open, the main buttons carry an off marker and the fourth does
		// nothing, as the absent exit dialog shows.
		Tap("Button help", 1);
		Assert.True(Find("Shop").active);
		// The numbers are x, y, width and height. Tap clicks the centre, here 300 + 200/2 = 400
		// and 376 + 60/2 = 406.
		Assert.Contains("Button skinMain 300,376,200,60 (off)", Screen);
		Tap("Button skinMain", 3);
		Assert.DoesNotContain("exit dialog", Output);

		Tap("Button about", 7);
		Tap("Button skinMain", 3);
		Assert.Contains("exit dialog", Output);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void Map_select()
	{
		Tap("Button skinMain", 0);
		Tap("Button lockMap", 0);
		Assert.Equal(MainMenu.STATE_SELECTBIG, MainMenu.menuState);

		Tap("Button 丛林");
		Assert.Equal(MainMenu.STATE_SELECT, MainMenu.menuState);
		// Each map has ten slots, each drawn as either a RepeatButton or a lockLevel texture, so
		// together they count 10 at any progress.
		Assert.Equal(10, Engine.ScreenList.FindAll(l => l.StartsWith("RepeatButton") || l.StartsWith("DrawTexture lockLevel")).Count);
		Tap("Button skinBack");
		Tap("Button skinBack");
		Assert.Equal(MainMenu.STATE_MAIN, MainMenu.menuState);

		PlayerPrefs.SetInt("nextNum", 10);
		Load("Mainmenu");
		Tap("Button skinMain", 0);
		Tap("Button 草原");
		Assert.Equal(1, Find("MainMenu").GetComponent<MainMenu>().idWindow);
	}

	[Fact]
	public void Level_select()
	{
		PlayerPrefs.SetInt("nextNum", 2);
		// With nextNum 2 and three stars on Level01, slots sit 168 pixels apart: slot 0 at x 0
		// shows menuSMap0[40], slot 1 shows menuSMap0[1], and slot 3 at 3 × 168 = 504 is locked.
		PlayerPrefs.SetInt("SH_Level01_hiscore_star", 3);
		Load("Mainmenu");
		Tap("Button skinMain", 0);
		Tap("Button 丛林");
		Assert.Contains("DrawTexture menuSMap0[40] 0,0,128,128", Screen);
		Assert.Contains("DrawTexture menuSMap0[1] 168,0,128,128", Screen);
		Assert.Contains("DrawTexture lockLevel 504,0,128,128", Screen);

		// 568,64 is the locked slot's centre (504 + 64, 0 + 64), and a click there opens no TipIn.
		Do("click 568 64");
		Assert.False(Find("TipIn").active);
		// Slot 2, the level progress has reached, opens TipIn for Level03 instead of loading.
		Tap("RepeatButton Map", 2);
		Assert.True(Find("TipIn").active);
		Assert.Equal("Level03", TipIn.indexLevel);
		// The second help button closes TipIn. Slot 1, behind progress, then loads at once through
		// Loading, as the two frames show.
		Tap("Button help", 1);
		Tap("RepeatButton Map", 1);
		Do("frames 2");
		Assert.Contains("scene Loading\nscene Level02", Output);
	}

	[Fact]
	public void TipIn_pays_30_or_sends_to_the_shop()
	{
		// 20 coins fall short of the 30 that TipIn takes, so choosing to pay switches to STATE_TIP
		// with tipStr[3], and yes leads to the shop.
		Globe.countCoin = 20;
		Tap("Button skinMain", 0);
		Tap("Button 丛林");
		Tap("RepeatButton Map", 0);
		Assert.Contains("DrawTexture Num_02 372,238,32,32", Screen);
		Assert.Contains("DrawTexture Num_03 372,338,32,32", Screen);
		Tap("Button help", 0);
		Assert.Equal(MainMenu.STATE_TIP, MainMenu.menuState);
		Assert.Contains("DrawTexture tipStr[3]", Screen);
		Tap("Button yes");
		Assert.True(Find("Shop").active);
		Tap("Button about", 7);

		// With 60 coins, cancelling leaves no off marker behind. Paying then saves 60 − 30 = 30
		// and loads Level01 one frame later.
		Globe.countCoin = 60;
		Tap("RepeatButton Map", 0);
		Tap("Button help", 1);
		Assert.False(Find("TipIn").active);
		Assert.DoesNotContain("(off)", Screen);
		Tap("RepeatButton Map", 0);
		Tap("Button help", 0);
		Do("frames 1");
		Assert.Equal(30, Prefs("countCoin"));
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_draws_and_loads_the_named_level()
	{
		Globe.nameLevel = "Level05";
		Load("Loading");
		Assert.Contains("DrawTexture black 0,0,800,480", Screen);
		Assert.Contains("DrawTexture bg[0]", Screen);
		Assert.Contains("DrawTexture LoadingBG", Screen);
		Assert.Contains("DrawTexture animations[0]", Screen);
		Engine.Frame();
		Assert.Equal("Level05", Application.loadedLevelName);
	}

	[Fact]
	public void Activation_from_the_fourth_slot()
	{
		// nextNum 3 makes slot 3 the reached level, and tapping it sends a billing request with
		// code 009.
		PlayerPrefs.SetInt("nextNum", 3);
		Load("Mainmenu");
		Tap("Button skinMain", 0);
		Tap("Button 丛林");
		Tap("RepeatButton Map", 3);
		Engine.Frame();
		Assert.Contains("billing 正版激活20元 009 -> 2", Output);
		// Prefs also returns −1 for a key never written, so an unpaid answer leaves jihuo either
		// unset or −1.
		Assert.Equal(-1, Prefs("jihuo"));
		Assert.False(MainMenu.isJifei);
		Assert.Equal("Mainmenu", Application.loadedLevelName);

		CmBillingAndroid.Instance.answerPaid = true;
		Tap("RepeatButton Map", 3);
		Engine.Frame();
		Assert.Equal(1, Prefs("jihuo"));
		Assert.True(MainMenu.isJihuo);
	}

	[Fact]
	public void Menu_shop_buys_only_when_paid()
	{
		Tap("Button help", 1);
		Tap("Button about", 0);
		Engine.Frame();
		// Unpaid, the 10-coin pack under code 002 adds nothing to the launch's 60.
		Assert.Contains("billing 10金币0.1元 002 -> 2", Output);
		Assert.Equal(60, Globe.countCoin);

		CmBillingAndroid.Instance.answerPaid = true;
		Tap("Button about", 6);
		Engine.Frame();
		Assert.Contains("billing 2040金币6元 008 -> 0", Output);
		Assert.Equal(2100, Prefs("countCoin"));

		Tap("Button about", 7);
		Assert.False(Find("Shop").active);
		Assert.DoesNotContain("(off)", Screen);
	}

	[Fact]
	public void Settings_sliders()
	{
		Tap("Button skinMain", 1);
		Do("click 533 250", "click 476 410");
		// The two clicks set the two sliders, and music also drives the live volume. Values are
		// compared after rounding to two decimals.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("music", 0), 2);
		Assert.Equal(0.5f, Volume, 2);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("musicx", 0), 2);
		Tap("Button skinBack");
		Assert.Equal(MainMenu.STATE_MAIN, MainMenu.menuState);
	}

	[Fact]
	public void Help_pages()
	{
		Tap("Button help", 0);
		Tap("Button helpYes");
		Assert.Contains("DrawTexture imgHelp[1]", Screen);
		Tap("Button helpYes");
		Tap("Button helpYes");
		Assert.Equal(MainMenu.STATE_MAIN, MainMenu.menuState);

		Tap("Button help", 0);
		Assert.Contains("DrawTexture imgHelp[0]", Screen);
		Tap("Button helpNo");
		Assert.Equal(MainMenu.STATE_MAIN, MainMenu.menuState);
		Tap("Button help", 0);
		Tap("Button skinBack");
		Assert.Equal(MainMenu.STATE_MAIN, MainMenu.menuState);
	}

	[Fact]
	public void Level_play_taps_and_score()
	{
		Load("Level01");
		// The click at 200,200 removes one block. The click at 500,200 plus ten frames removes the
		// Jail, and the score then appears as four 40-pixel digits starting at x 560.
		Do("click 200 200");
		Assert.Equal(1, Count("Block"));
		Assert.Contains("sound disappear", Output);
		Do("click 500 200", "frames 10");
		Assert.Equal(0, Count("Jail"));
		Assert.Contains("DrawTexture Num_01 560,0,40,40\nDrawTexture Num_00 600,0,40,40\nDrawTexture Num_00 640,0,40,40\nDrawTexture Num_00 680,0,40,40", Screen);

		Tap("Button soundonoff[0]");
		Do("click 300 200");
		Assert.Equal(1, Count("Block"));
	}

	[Fact]
	public void Pause_window()
	{
		Load("Level01");
		Tap("Button soundonoff[0]");
		Assert.Equal(0, Time.timeScale);
		// ski1 1 resumes; 0 restarts, so Level01 is logged twice; 2 asks to confirm going to the
		// main menu; 3 opens the exit dialog.
		Tap("Button ski1", 1);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("Button ski1", Screen);

		Tap("Button soundonoff[0]");
		Tap("Button ski1", 0);
		Assert.Contains("scene Level01\nscene Level01", Output);

		Tap("Button soundonoff[0]");
		Tap("Button ski1", 2);
		Tap("Button tipNo");
		Assert.Contains("Button ski1", Screen);
		Tap("Button ski1", 2);
		Tap("Button tipYes");
		Engine.Frame();
		Assert.Equal("Mainmenu", Application.loadedLevelName);

		Load("Level01");
		Tap("Button soundonoff[0]");
		Tap("Button ski1", 3);
		Assert.Contains("exit dialog", Output);
	}

	[Fact]
	public void Help_window_in_a_level()
	{
		Load("Level01");
		Assert.Contains("Button 帮助 667,422,133,48", Screen);
		Tap("Button 帮助");
		Assert.Equal(0, Time.timeScale);
		Tap("Button soundonoff[0]");
		Assert.Contains("Button 继续游戏", Screen);
		Tap("Button 继续游戏");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("Button 继续游戏", Screen);

		Tap("Button 帮助");
		Tap("Button 设  置");
		Assert.Equal(1, Time.timeScale);
		Tap("Button 帮助");
		Tap("Button 再试一次");
		Assert.Contains("scene Level01\nscene Level01", Output);
		Tap("Button 帮助");
		Tap("Button 退出游戏");
		Assert.Contains("exit dialog", Output);
		Tap("Button 帮助");
		PlayerPrefs.SetFloat("music", 0.25f);
		Tap("Button 回主菜单");
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("music", 0));
	}

	[Fact]
	public void Level_complete_saves_and_goes_on()
	{
		Load("Level01");
		Do("click 500 200");
		// A first win on Level01 raises nextNum to 1, adds 30 to the 60 coins and stores three
		// stars.
		Win(0);
		Assert.Equal(1, Prefs("nextNum"));
		Assert.Equal(90, Prefs("countCoin"));
		Assert.Equal(3, Prefs("SH_Level01_hiscore_star"));
		Assert.True(Prefs("SH_Level01_hiscore") > 1000);

		// Next past progress costs 30, so 90 becomes 60 as Level02 loads.
		Tap("Button ski2", 0);
		Assert.Equal(60, Prefs("countCoin"));
		Assert.Equal("Level02", Application.loadedLevelName);
		Win(600);
		// SH_Level02 is rewritten on each win: 4 after 600 frames, then 3 after a quick retry.
		Assert.Equal(4, Prefs("SH_Level02"));
		Tap("Button ski2", 1);
		Assert.Contains("scene Level02\nscene Level02", Output);
		Win(0);
		Assert.Equal(3, Prefs("SH_Level02"));
		Tap("Button ski2", 2);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(MainMenu.STATE_SELECT, MainMenu.menuState);
	}

	[Fact]
	public void Help_images()
	{
		Load("Level01");
		Tap("Button tex");
		Assert.Contains("DrawTexture helpimage[0]", Screen);
		// The first ski button steps from the first help image to the second, then closes it; the
		// second ski button closes the images at once.
		Tap("Button ski", 0);
		Assert.Contains("DrawTexture helpimage[1]", Screen);
		Tap("Button ski", 0);
		Engine.Frame();
		Assert.DoesNotContain("helpimage", Screen);

		Tap("Button tex");
		Tap("Button ski", 1);
		Assert.DoesNotContain("helpimage", Screen);
	}

	[Fact]
	public void Hint_numbers_come_and_go()
	{
		Load("Level01");
		// HelpMenu's display flag spawns Number2 at x 500, z −1. Number1 appears within the next
		// 110 frames and is gone 20 frames later.
		Do("set HelpMenu HelpMenu_Numbers1 display true", "frames 1");
		GameObject number = Find("Number2(Clone)");
		Assert.Equal(500, number.transform.position.x);
		Assert.Equal(-1, number.transform.position.z);
		Do("frames 110");
		Assert.True(Find("Number1(Clone)"));
		Do("frames 20");
		Assert.Null(Find("Number1(Clone)"));
	}

	[Fact]
	public void Invert_gravity()
	{
		Load("Level01");
		// A Block entering InvertGravity changes nothing. A RedBall turns BG, Level and MainCamera
		// 180 degrees on z, saves 1 and removes the trigger.
		Do("trigger Block InvertGravity", "frames 1");
		Assert.Equal(0, Find("BG").transform.eulerAngles.z);

		Do("trigger RedBall InvertGravity", "frames 1");
		Assert.Equal(180, Find("BG").transform.eulerAngles.z);
		Assert.Equal(180, Find("Level").transform.eulerAngles.z);
		Assert.Equal(180, Find("MainCamera").transform.eulerAngles.z);
		Assert.Equal(1, Prefs("unisuperhero_invertworld"));
		Assert.Null(Find("InvertGravity"));
	}

	[Fact]
	public void Clouds_look_and_background_plays()
	{
		Load("Level01");
		Engine.Frame();
		GameObject cloud = Find("Cloud(Clone)");
		Assert.Equal(Find("EmitClouds").transform, cloud.transform.parent);
		// One frame spawns a cloud under EmitClouds, scaled 2 on x, and 300 frames later two are
		// alive.
		Assert.Equal(2, cloud.transform.localScale.x);
		// Turned from +z toward the camera, which is below, left of and in front of it.
		Assert.Equal(242.3f, cloud.transform.eulerAngles.y, 1);
		Assert.Equal(35.3f, cloud.transform.eulerAngles.x, 1);
		Do("frames 300");
		Assert.Equal(2, Count("Cloud(Clone)"));

		Do("set BG BG anim true", "set BG BG animin1 true", "frames 1");
		Assert.Contains("animation BG\nanimation BG1", Output);
	}

	[Fact]
	public void Back_key()
	{
		Load("Level01");
		// In a level, the back key opens the level menu, stops the timer and prints the exit
		// dialog, then quit.
		Do("key back");
		MainCamera main = Find("MainCamera").GetComponent<MainCamera>();
		Assert.True(main.levelmenudisplay);
		Assert.False(main.timer);
		Assert.Contains("exit dialog\nquit", Output);

		Load("Mainmenu");
		// Quit is cleared first so the assertion shows the main menu's own back key setting it.
		Engine.Quit = false;
		Do("key back");
		Assert.True(Engine.Quit);
	}
}
