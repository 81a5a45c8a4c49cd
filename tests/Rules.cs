// The rules the jobs rest on, related cases grouped.
using UnityEngine;
using Xunit;

public class Rules : Play
{
	/// <summary>
	/// Reads starcount on the FinalScreen object. If none is loaded, Find yields null and this
	/// throws.
	/// </summary>
	static int Stars { get { return Find("FinalScreen").GetComponent<finalscreen>().starcount; } }

	[Fact]
	public void Locks_by_progress_and_activation()
	{
		// nextNum 25 opens every map, yet 草原's ten slots stay locked until jihuo is 1.
		PlayerPrefs.SetInt("nextNum", 25);
		Load("Mainmenu");
		Tap("Button skinMain", 0);
		Assert.DoesNotContain("lockMap", Screen);
		Tap("Button 草原");
		Assert.Equal(10, Engine.ScreenList.FindAll(l => l.StartsWith("DrawTexture lockLevel")).Count);

		PlayerPrefs.SetInt("jihuo", 1);
		Engine.Frame();
		Assert.Equal(10, Engine.ScreenList.FindAll(l => l.StartsWith("RepeatButton")).Count);
		Tap("Button skinBack");
		Tap("Button 湖泊");
		Assert.Equal(6, Engine.ScreenList.FindAll(l => l.StartsWith("RepeatButton")).Count);
	}

	[Fact]
	public void Coins_by_stars_and_by_earlier_stars()
	{
		Load("Level01");
		int[] frames = { 400, 400, 200, 200, 400, 0, 0 };
		// A level's first win pays 30, 25 or 15 coins for 0, 200 or 400 frames. Each retry pays
		// only the rise over the best so far: 60 + 15 = 75, then +10 = 85, then +5 = 90.
		int[] coins = { 75, 75, 85, 85, 85, 90, 90 };
		for (int i = 0; i < frames.Length; i++)
		{
			Win(frames[i]);
			Assert.Equal(coins[i], Prefs("countCoin"));
			Tap("Button ski2", 1);
		}
		Assert.Equal(1, Prefs("Star31"));

		Win(0);
		Tap("Button ski2", 0);
		Win(200);
		Assert.Equal(60 + 25, Prefs("countCoin"));
	}

	[Fact]
	public void Next_level_costs_30_past_progress_and_a_shortfall_offers_the_shop()
	{
		// nextNum 5 is past Level02, so Next charges nothing and the 90 coins remain. A win behind
		// progress also leaves nextNum at 5.
		PlayerPrefs.SetInt("nextNum", 5);
		Load("Level01");
		Win(0);
		Tap("Button ski2", 1);
		Assert.Equal(5, Prefs("nextNum"));
		Win(0);
		Assert.Contains("DrawTexture icon 320,379,32,32\nDrawTexture Num_00 352,379,32,32", Screen);
		Tap("Button ski2", 0);
		Assert.Equal(90, Globe.countCoin);
		Assert.Equal("Level02", Application.loadedLevelName);

		PlayerPrefs.SetInt("nextNum", 0);
		Load("Level01");
		Win(0);
		// 10 coins are under the 30 that Next costs, so the jihuo offer appears. After an unpaid
		// shop visit, tipNo goes to Mainmenu.
		Globe.countCoin = 10;
		Tap("Button ski2", 0);
		Assert.Contains("DrawTexture jihuo", Screen);
		Tap("Button tipYes");
		Tap("Button about", 0);
		Engine.Frame();
		Assert.Contains("billing 10金币0.1元 002 -> 2", Output);
		Assert.Equal(10, Globe.countCoin);
		Tap("Button about", 7);
		Assert.Contains("Button ski2", Screen);
		Tap("Button ski2", 0);
		Tap("Button tipNo");
		Engine.Frame();
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void Billing_in_a_level_unpaid_and_paid()
	{
		PlayerPrefs.SetInt("nextNum", 3);
		Load("Level03");
		Win(0);
		Tap("Button ski2", 0);
		Assert.Contains("billing 正版激活20元 009 -> 2", Output);
		Do("frames 2");
		Assert.Equal("Mainmenu", Application.loadedLevelName);

		// Paid, the first Next tap saves jihuo 1 and stays on Level03, and the second tap loads
		// Level04.
		CmBillingAndroid.Instance.answerPaid = true;
		Load("Level03");
		Win(0);
		Tap("Button ski2", 0);
		Assert.Equal(1, Prefs("jihuo"));
		Assert.Equal("Level03", Application.loadedLevelName);
		Tap("Button ski2", 0);
		Assert.Equal("Level04", Application.loadedLevelName);
		Assert.Equal(60, Globe.countCoin);

		Load("Level04");
		Win(0);
		Globe.countCoin = 0;
		Tap("Button ski2", 0);
		Tap("Button tipYes");
		Tap("Button about", 1);
		Engine.Frame();
		Assert.Equal(140, Prefs("countCoin"));
	}

	[Fact]
	public void Stars_by_elapsed_time()
	{
		Load("Level01");
		Do("set MainCamera MainCamera factor 600");
		// The frames add up after the single factor set: 150, 250, 450 and 600 frames in total
		// leave 3, 2, 1 and 0 stars.
		int[] frames = { 150, 100, 200, 150 };
		int[] stars = { 3, 2, 1, 0 };
		for (int i = 0; i < frames.Length; i++)
		{
			Do("frames " + frames[i]);
			Assert.Equal(stars[i], Stars);
		}
		Assert.False(Find("MainCamera").GetComponent<MainCamera>().timer);
		Assert.Contains("Label star[1] 80,432,48,48", Screen);
	}
}
