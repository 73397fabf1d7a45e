/*
 * Checks the main menu and slot buttons, link buttons, the lost-life screen, the exit opened by a
 * beaten BianhuBossAI, per-language art lookup and camera follow. Menu builds one root carrying
 * IndexGreatUUID, and_index and a GUITexture, with main and slot panels holding the button
 * components. It then steps once so their start-up code runs. Click sends OnClick to a named
 * object and steps, which is how the button tests drive the UI. Outcomes are read from
 * Application.loadedLevelName, PlayerPrefs slot strings and GlobalVar.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-4 (main menu), 7 (lost-life screen), 8 (level exit), 9 (localised art) and the camera.</summary>
public class MenuTests : World
{
	IndexGreatUUID ui;
	and_index ix;

	void Menu()
	{
		Load(() =>
		{
			GameObject r = Obj("UI Root (2D)", 0, 0, typeof(IndexGreatUUID), typeof(and_index), typeof(GUITexture));
			ui = r.GetComponent<IndexGreatUUID>();
			ix = r.GetComponent<and_index>();
			ix.bg = r.GetComponent<GUITexture>();
			ui.mainPanel = Part(r, "main");
			ui.slotPanel = Part(r, "slots");
			ix.mbtn = Part(ui.mainPanel, "play", typeof(playBtn));
			ix.gbtn = Part(ui.mainPanel, "facebook", typeof(facebookBtn));
			Part(ui.mainPanel, "fenshu", typeof(fenshuBtn));
			Part(ui.slotPanel, "back", typeof(backBtn));
			// The slot button is bound to slot 1 and the delete button to slot 2, matching the
			// slot1 and slot2 keys the tests write.
			Part(ui.slotPanel, "slot", typeof(slotBtn)).GetComponent<slotBtn>().nowslot = 1;
			Part(ui.slotPanel, "del", typeof(delBtn)).GetComponent<delBtn>().slotNo = 2;
			Obj("loading", 0, 0, typeof(loading));
		});
		Host.Step();
	}

	static void Click(string name) { GameObject.Find(name).SendMessage("OnClick"); Host.Step(); }

	static GameObject Cam(GameObject cam)
	{
		// The camera gets a mainScript with its own loading object. A ThePlayer object is
		// returned, which the exit test moves.
		cam.AddComponent<mainScript>().ld = Obj("loading", 0, 0, typeof(loading));
		return Obj("ThePlayer", 0, 0);
	}

	[Theory]
	[InlineData(500, 0.5f)]
	[InlineData(800, 0.8f)]
	[InlineData(1000, 1f)]
	public void IndexStretchesTheBackgroundAndScalesButtons(int width, float scale)
	{
		// At 400 high, widths of 500, 800 and 1000 give button scales of 0.5, 0.8 and 1. The
		// background inset always covers the full screen.
		Screen.SetResolution(width, 400, true);
		Menu();
		Assert.Equal(new Rect(0, 0, width, 400), ix.bg.pixelInset);
		Assert.Equal(new Vector3(scale, scale, scale == 1 ? 1 : 0), ix.mbtn.transform.localScale);
		Assert.Equal(ix.mbtn.transform.localScale, ix.gbtn.transform.localScale);
	}

	[Fact]
	public void PlayShowsTheSlotsAndBackTheMainPanel()
	{
		Menu();
		Click("play");
		Assert.False(ui.mainPanel.active);
		Assert.True(ui.slotPanel.active);
		Click("back");
		Assert.True(ui.mainPanel.active);
		Assert.False(ui.slotPanel.active);
	}

	[Theory]
	[InlineData(null, "0-0", "1,1-1,0,3,3")]
	[InlineData("2,2-2,40,2,1", "2-1", "2,2-2,40,2,1")]
	public void SlotStartsANewGameOrResumesItsBigLevel(string saved, string level, string slot)
	{
		// With nothing saved, the slot starts a new game, writes a fresh slot string and loads
		// 0-0. A saved string is kept, and the big level from its first character is loaded.
		if (saved != null) PlayerPrefs.SetString("slot1", saved);
		Menu();
		Click("slot");
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(slot, PlayerPrefs.GetString("slot1"));
		// nowMainLevel is the slot string's first character followed by "-1".
		Assert.Equal(slot[0] + "-1", GlobalVar.nowMainLevel);
		Assert.False(ui.mainPanel.active || ui.slotPanel.active || GlobalVar.isable);
	}

	[Fact]
	public void DelEmptiesItsSlotOnly()
	{
		PlayerPrefs.SetString("slot1", "2,2-2,40,2,1");
		PlayerPrefs.SetString("slot2", "2,2-2,40,2,1");
		Menu();
		Click("del");
		// readslot returns 0 for the emptied slot 2 and 1 for the untouched slot 1.
		Assert.Equal(0, GlobalVar.readslot(2));
		Assert.Equal(1, GlobalVar.readslot(1));
	}

	[Theory]
	[InlineData("facebook", "https://www.facebook.com/pages/Example-Game/000000000000000")]
	[InlineData("fenshu", "http://page.renren.com/000000000")]
	public void LinksOpenTheirPage(string button, string url)
	{
		Menu();
		TextWriter old = Console.Out;
		StringWriter o = new StringWriter();
		Console.SetOut(o);
		// The click's OpenURL call shows up as console output, so the output is captured, and the
		// old writer is restored even if the click throws.
		try { Click(button); } finally { Console.SetOut(old); }
		Assert.Equal("OpenURL: " + url, o.ToString().Trim());
	}

	lostLfScript Lost()
	{
		// Instantiating the screen must clear lostflag immediately, and the step after that lets
		// its start-up run.
		LostLfPrefab();
		Load(() => { Cam(Obj("Main Camera", 0, 0)); Obj("backtoindex", 0, 0, typeof(backtoindexBtn)); });
		GlobalVar.lostflag = true;
		lostLfScript s = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("lostLf"))).GetComponent<lostLfScript>();
		Assert.False(GlobalVar.lostflag);
		Host.Step();
		return s;
	}

	[Theory]
	[InlineData("Chinese", "YouLostALifeCn", "levelstrCn")]
	[InlineData("English", null, null)]
	public void LostLifeScreenShowsLevelAndLivesAndRefillsHearts(string language, string youlost, string levelstr)
	{
		GlobalVar.readslot(1);
		GlobalVar.language = language;
		GlobalVar.nowMainLevel = "2-3";
		GlobalVar.person = 2;
		GlobalVar.nowLife = 0;
		GlobalVar.adsOn = true;
		lostLfScript s = Lost();
		// Chinese selects the Cn sprite names and English leaves them unset. The level and person
		// count appear as text, hearts refill to 3, the slot is saved and lostflag ends true.
		Assert.Equal(youlost, s.youloastaliftstr.spriteName);
		Assert.Equal(levelstr, s.levelstr.spriteName);
		Assert.Equal("2-3", s.guanka.text);
		Assert.Equal("2", s.prs.text);
		Assert.Equal(3, GlobalVar.nowLife);
		Assert.Equal("1,1-1,0,2,3", PlayerPrefs.GetString("slot1"));
		Assert.False(GlobalVar.adsOn || GlobalVar.isable);
		Assert.True(GlobalVar.lostflag);
	}

	[Theory]
	[InlineData("restart", "2-3", 3)]
	[InlineData("main", "index", 1)]
	[InlineData("backtoindex", "index", 1)]
	public void LostLifeButtonsLoadTheirLevel(string button, string level, int hearts)
	{
		GlobalVar.nowMainLevel = "2-3";
		Lost();
		GlobalVar.nowLife = 1;
		// nowLife is lowered after the screen has refilled it. The restart row therefore shows a
		// second refill to 3, while the index rows leave it at 1.
		Click(button);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(hearts, GlobalVar.nowLife);
	}

	[Fact]
	public void GetMoreOpensOneShopAndClosesTheOtherButtons()
	{
		Host.Prefab("shop", () => { GameObject g = Obj("shop", 0, 0); g.tag = "shop"; return g; });
		Lost();
		// Two getmore clicks must leave a single shop, and the following restart click must not
		// change the level from test.
		Click("getmore");
		Click("getmore");
		Click("restart");
		Assert.Single(GameObject.FindGameObjectsWithTag("shop"));
		Assert.Equal("test", Application.loadedLevelName);
	}

	[Fact]
	public void BeatenBianhuOpensAnExitThatLoadsTheNextLevelOnceEntered()
	{
		Host.Prefab("levelfalishPrafab", () => Obj("exit", 0, 0, typeof(levelfalish)));
		GameObject p = null;
		BianhuBossAI boss = null;
		Load(() => { p = Cam(Stage()); boss = Enemy<BianhuBossAI>(3); boss.shengming = 2; });
		GlobalVar.isable = true;
		GlobalVar.nextlevel = "2-1";
		Host.Step();
		boss.GetComponent<EnmeyController>().behit(1);
		Run(0.5f);
		// One hit of two leaves no exit.
		Assert.Null(GameObject.Find("exit(Clone)"));
		boss.GetComponent<EnmeyController>().behit(1);
		Run(0.5f);
		// After the second hit the level is still test. Moving ThePlayer to y -80 then loads
		// nextlevel, records it as nowMainLevel and disables input.
		Assert.Equal("test", Application.loadedLevelName);
		p.transform.position = new Vector3(0, -80, 0);
		Host.Step();
		Assert.Equal("2-1", Application.loadedLevelName);
		Assert.Equal("2-1", GlobalVar.nowMainLevel);
		Assert.False(GlobalVar.isable);
	}

	[Theory]
	[InlineData("Chinese", "zh")]
	[InlineData("Japanese", "jp")]
	[InlineData("Korean", "co")]
	[InlineData("English", "en")]
	public void GetStrLoadsTheLanguagesArt(string language, string folder)
	{
		// Each language maps to its own folder under language/, and getstr must return the exact
		// texture registered there.
		Texture2D t = new Texture2D(1, 1);
		Host.Register("language/" + folder + "/title", t);
		GlobalVar.language = language;
		Assert.Same(t, GetStrings.getstr("title"));
	}

	[Fact]
	public void CameraFollowsThePlayerAndTheFirstSheComesPastX3()
	{
		Host.Prefab("enemies/shePrefab", () => Enemy<sheAi>(0).gameObject);
		ThirdPersonControllers pl = null;
		GameObject cam = null;
		Load(() =>
		{
			cam = Stage(0, 2);
			cam.AddComponent<level1_1>();
			cam.AddComponent<mainScript>();
			pl = Player(0);
			for (int i = 1; i < 6; i++) Obj("object" + i, 0, 0);
		});
		Host.SetAxis("Horizontal", 1);
		Run(0.8f);
		// No enemy exists at 0.8 seconds. By 1.6 seconds one sheAi has appeared and the camera
		// sits 1 above the player.
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		Run(0.8f);
		Assert.Equal(pl.transform.position + new Vector3(0, 1, 0), cam.transform.position);
		Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));
	}
}
