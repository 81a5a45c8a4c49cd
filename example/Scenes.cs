// Plays the Unity player's part in building scenes: the objects, components and inspector values
// that the scripts read. Textures are blank, named after their field (arrays: field[i]).
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Registers three builders, and every name from Level01 to Level30 gets the same Level
	/// builder, so all thirty levels are built alike; the "00" format gives 1 as "Level01" and 30
	/// as "Level30".
	/// </summary>
	public static void Register()
	{
		Add("Mainmenu", Mainmenu);
		Add("Loading", Loading);
		for (int i = 1; i <= 30; i++)
			Add("Level" + i.ToString("00"), Level);
	}

	static void Add(string name, System.Action build)
	{
		// Engine.Load sets loadedLevelName before it calls this wrapper, so the printed name is
		// the one the scene was loaded by, in that call's case, since the scene lookup ignores
		// case.
		Engine.Scenes[name] = () => { System.Console.WriteLine("scene " + Application.loadedLevelName); build(); };
	}

	static void Mainmenu()
	{
		GameObject go = new GameObject("MainMenu");
		MainMenu menu = go.AddComponent<MainMenu>();
		menu.music = go.AddComponent<AudioSource>();
		menu.music.clip = new AudioClip { name = "music" };
		menu.skinMain = Skin("skinMain");
		menu.skinBack = Skin("skinBack");
		menu.skinB = Skin("skinB");
		menu.moregame = "moregame";
		menu.menuBG = T("menuBG", 800, 480);
		menu.aboutstr = T("aboutstr", 400, 300);
		menu.lockMap = T("lockMap");
		menu.lockLevel = T("lockLevel", 128, 128);
		menu.imgMenu = A("imgMenu", 5, 100, 40);
		menu.title = T("title", 300, 60);
		menu.BuAbout = T("BuAbout", 80, 80);
		menu.BuHelp = T("BuHelp", 80, 80);
		menu.BuShop = T("BuShop", 80, 80);
		// One texture for each entry of strName, named after that entry rather than after the
		// field.
		menu.menuBMap = menu.strName.Select(name => T(name, 150, 150)).ToArray();
		menu.menuSMap0 = A("menuSMap0", 50, 128, 128);
		menu.menuSMap1 = A("menuSMap1", 10, 128, 128);
		menu.menuSMap2 = A("menuSMap2", 10, 128, 128);
		menu.tipImg = T("tipImg", 400, 240);
		menu.tipStr = A("tipStr", 4, 300, 80);
		menu.imgHelp = A("imgHelp", 3, 400, 300);
		menu.imgMusicV = T("imgMusicV", 40, 40);
		menu.imgMusicXV = T("imgMusicXV", 40, 40);

		menu.objShop = new GameObject("Shop");
		menu.objShop.AddComponent<Shop>();
		// Made inactive after its component is added, so Shop gets no Awake while the scene loads;
		// it wakes when something sets it active again.
		menu.objShop.active = false;

		menu.tipIn = new GameObject("TipIn");
		TipIn tip = menu.tipIn.AddComponent<TipIn>();
		tip.tipIn = T("tipIn", 500, 300);
		tip.backGround = T("backGround", 800, 480);
		tip.MainSkin = Skin("MainSkin");
		tip.coin = T("coin", 32, 32);
		menu.tipIn.active = false;

		menu.bill = new GameObject("Bill").AddComponent<Billing>();
	}

	static void Loading()
	{
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.LoadingBG = T("LoadingBG", 500, 200);
		loading.bg = A("bg", 3, 800, 100);
		loading.animations = A("animations", 4, 100, 100);
		loading.black = T("black", 800, 480);
	}

	static void Level()
	{
		GameObject cam = new GameObject("MainCamera");
		// Rays start at this z: a tappable at z 0 with size 40 is met at distance 0 - 20 + 100 =
		// 80.
		cam.transform.position = new Vector3(400, 240, -100);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		MainCamera main = cam.AddComponent<MainCamera>();
		main.soundonoff = A("soundonoff", 2, 80, 60);
		main.star = A("star", 2, 48, 48);
		main.timebar = T("timebar");
		main.bar = T("bar");
		main.factor = 40;
		main.ski1 = Skin("ski1");
		main.ski2 = Skin("ski2");
		main.ski3 = Skin("ski3");
		main.menubg = T("menubg", 800, 480);
		main.finalmenubg = A("finalmenubg", 2, 300, 300);
		main.imgMenu = A("imgMenu", 4, 100, 40);
		main.@object = "Block";
		main.object1 = "Jail";
		main.destroyjail = true;
		main.nexleve = true;
		main.disappear = new AudioClip { name = "disappear" };
		main.finalscreen = new GameObject("FinalScreen").AddComponent<finalscreen>();

		// The Placement objects stay in the scene, while Number1 and Number2 are templates that
		// run only as instantiated copies.
		HelpMenu_Numbers1 numbers = new GameObject("HelpMenu").AddComponent<HelpMenu_Numbers1>();
		numbers.placements = new[] { Placed("Placement", 200, 120, 0), Placed("Placement", 500, 120, 0) };
		numbers.displaynumber = new[] { Template("Number1"), Template("Number2") };
		numbers.ski = Skin("ski");
		main.helpscreen = numbers;

		HelpMenu_Images images = new GameObject("HelpImages").AddComponent<HelpMenu_Images>();
		images.finalmenubg = A("helpimage", 2, 300, 200);
		images.tex = T("tex", 80, 80);
		images.ski = Skin("ski");

		// A click at GUI point (210, 200) puts the mouse at y = 480 - 200 = 280, which is within
		// 20 of this first Block in both x and y, so the ray meets it.
		Tappable("Block", 200, 280);
		Tappable("Block", 300, 280);
		Tappable("Jail", 500, 280);

		GameObject bg = new GameObject("BG");
		bg.AddComponent<Animation>();
		bg.AddComponent<BG>();
		GameObject level = new GameObject("Level");
		InvertGravity invert = Tappable("InvertGravity", 400, 400).AddComponent<InvertGravity>();
		invert.BG = bg;
		invert.Level = level;
		invert.Maincamera = cam;
		Tappable("RedBall", 100, 400);

		// The cloud template, with Loockat on it, stays out of Objects, so only the clones made
		// from it get frames.
		GameObject clouds = Placed("EmitClouds", 600, 400, 5);
		GameObject cloud = Template("Cloud");
		cloud.AddComponent<Loockat>();
		clouds.AddComponent<EmitClouds>().cloud = new[] { cloud };
	}

	static Texture2D T(string name, int width = 64, int height = 64)
	{
		// Gives 64 by 64 wherever a size is not given.
		return new Texture2D(width, height) { name = name };
	}

	static Texture2D[] A(string name, int count, int width = 64, int height = 64)
	{
		// For example, A("star", 2, 48, 48) gives the textures star[0] and star[1].
		return Enumerable.Range(0, count).Select(i => T(name + "[" + i + "]", width, height)).ToArray();
	}

	static GUISkin Skin(string name)
	{
		return new GUISkin { name = name };
	}

	static GameObject Placed(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// Something a tap or a ball can meet: a box of 40 around its position.
	static GameObject Tappable(string name, float x, float y)
	{
		GameObject go = Placed(name, x, y, 0);
		// A size of 40 takes in points up to 20 away from the position in x and in y.
		go.AddComponent<Collider>().size = 40;
		return go;
	}

	// Kept out of the scene, as a prefab is.
	static GameObject Template(string name)
	{
		GameObject go = new GameObject(name);
		// The GameObject constructor adds every new object to Objects, so the template is taken
		// out here.
		Engine.Objects.Remove(go);
		return go;
	}
}
