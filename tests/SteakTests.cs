using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The steakhouse jobs (JOBS.md 17-25), each through the host's steak scene and the commands a
/// player types.
/// </summary>
public class SteakTests
{
	/// <summary>The scene started from this saved progress (a fresh start when none).</summary>
	private static Session Start(params (string key, int value)[] saved)
	{
		return Scenes.Start("steak", saved);
	}

	private static string TextOf(Session session, string name)
	{
		return session.Get<Text>(name).text;
	}

	private static string SpriteOf(Session session, string name)
	{
		return session.Get<Image>(name).sprite.name;
	}

	private static int Count(string name)
	{
		return Engine.AllObjects().Count(go => go.name == name);
	}

	// A placed plate and food put on the grills end the first three tutorial steps
	// (PlacingThePlateAndGrillingEndTheirSteps); nothing ends the steak cook step, which waits for
	// serving (the steakhouse has no order code). Saving them leaves the hand to the step a test is
	// about.
	private static readonly (string, int)[] firstStepsDone =
	{
		(Constants.platePlaceTotrial, 1), (Constants.steakTotrial, 1), (Constants.vegiTotrial, 1), (Constants.steakCookTotrial, 1),
	};

	[Fact]
	public void StartShowsSavedLevelsStarsAndUnlocks()
	{
		Session s = Start((Constants.currentLevel, 2), ("level0AchievedStars", 3), ("level1AchievedStars", 1),
			("Rice Bowl Unlocked", 1), ("Steak Grid 3 Unlocked", 1), ("Espetada Grill 2 Unlocked", 1));

		Assert.True(s.Find("Level Selection").activeSelf);
		Assert.All(new[] { "Level 1", "Level 2", "Level 3" }, name => Assert.True(s.Get<Button>(name).enabled));
		Assert.False(s.Get<Button>("Level 4").enabled);
		Assert.Equal("2", TextOf(s, "Level 2 Number"));
		Assert.Equal(new[] { true, true, true, true, false, false },
			new[] { "Level 1 Star 1", "Level 1 Star 2", "Level 1 Star 3", "Level 2 Star 1", "Level 2 Star 2", "Level 3 Star 1" }.Select(n => s.Get<Image>(n).enabled));

		// Saved unlocks: the bowl can be dragged, the bought grills take food, the others stay locked.
		Assert.True(s.Get<ItemDrag>("Rice Bowl").enabled);
		Assert.False(s.Get<ItemDrag>("Potato").enabled);
		Assert.True(s.Get<BoxCollider2D>("Steak Grid 3").enabled);
		Assert.False(s.Get<Image>("Steak Grid 3").enabled);
		Assert.True(s.Get<BoxCollider2D>("Espetada Grid 2").enabled);
		Assert.False(s.Get<Image>("Espetada Grill 2").enabled);
		Assert.False(s.Get<BoxCollider2D>("Steak Grid 4").enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PickLevelShowsTargetThenPlayStartsClockAndCustomers()
	{
		Session s = Start((Constants.totalCoins, 120));
		s.Run("click \"Level 1\"");

		Assert.False(s.Find("Level Selection").activeSelf);
		Assert.True(s.Find("Target Overlay").activeSelf);
		Assert.Equal("LEVEL: 1", TextOf(s, "Target Level"));
		Assert.Equal("120", TextOf(s, "Target Coins Text"));
		Assert.Equal("3", TextOf(s, "Target Customers Text"));

		s.Run("click Play", "wait 10");
		Assert.False(s.Find("Target Overlay").activeSelf);
		Assert.Equal("0:", TextOf(s, "Clock Minutes"));
		Assert.Equal("49", TextOf(s, "Clock Seconds"));
		Assert.Equal("/3", TextOf(s, "Customers Total"));
		Assert.Equal("120", TextOf(s, "Coins Text"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FoodCooksBecomesDraggableThenBurnsAndAutoTrashBinsIt()
	{
		Session s = Start();
		s.Run("click \"Level 1\"", "click Play", "drag Steak \"Steak Grid 1\"", "drag Tomato \"Vege Grid 1\"", "drag Espetada \"Espetada Grid 1\"");
		string[] cooking = { "Steak Grid 1/Steak", "Vege Grid 1/Tomato", "Espetada Grid 1/Espetada" };

		Assert.All(cooking, name => Assert.False(s.Get<ItemDrag>(name).isMoveable));
		Assert.True(s.Find("Steak Grid 1 Glow").activeSelf);
		Assert.True(s.Get<Image>("Espetada Grid 1").enabled);

		s.Run("wait 6.5");
		Assert.Equal(new[] { "steak cooked", "tomato cooked", "espetada cooked" }, cooking.Select(n => SpriteOf(s, n)));
		Assert.All(cooking, name => Assert.True(s.Get<ItemSpecifications>(name).isCooked && s.Get<ItemDrag>(name).isMoveable));

		s.Run("wait 8");
		Assert.Equal(new[] { "steak burned", "tomato burned", "espetada burned" }, cooking.Select(n => SpriteOf(s, n)));
		Assert.All(cooking, name => Assert.True(s.Get<ItemSpecifications>(name).isBurned));
		Assert.False(s.Find("Steak Grid 1 Glow").activeSelf);

		// Auto-trash bins what is burned at once: grills free, no coins taken.
		s.Run("click \"Auto Trash\"", "wait 1");
		Assert.All(new[] { "Steak Grid 1", "Vege Grid 1", "Espetada Grid 1" }, name => Assert.False(s.Get<Grill>(name).isFilled));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Steak", "Tomato", "Espetada" }.Select(Count));
		Assert.False(s.Get<Image>("Espetada Grid 1").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A steak dropped on the wrong kind of grill or a full grill goes back.</summary>
	[Theory]
	[InlineData("Vege Grid 1", false)]
	[InlineData("Steak Grid 1", true)]
	public void SteakDroppedWhereItCannotCookGoesBack(string grill, bool full)
	{
		Session s = Start();
		s.Run("click \"Level 1\"", "click Play");
		if (full)
		{
			s.Run("drag Steak \"Steak Grid 1\"");
		}
		int children = s.Find(grill).transform.childCount;

		s.Run("drag Steak \"" + grill + "\"", "wait 0.5");
		Assert.Equal(children, s.Find(grill).transform.childCount);
		Assert.Equal(full, s.Get<Grill>(grill).isFilled);
		Assert.Equal(full ? 2 : 1, Count("Steak"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BinningChargesCoinsFreesGrillAndEndsBurnTutorial()
	{
		Session s = Start(firstStepsDone.Append((Constants.totalCoins, 50)).ToArray());
		s.Run("click \"Level 1\"", "click Play", "drag Steak \"Steak Grid 1\"", "wait 14.5");
		Assert.True(s.Get<ItemSpecifications>("Steak Grid 1/Steak").isBurned);
		Assert.True(s.Find("Hand").activeSelf);

		s.Run("drag \"Steak Grid 1/Steak\" Bin");
		Assert.Equal(40, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.Equal("40", TextOf(s, "Coins Text"));
		Assert.True(s.Find("Bin Text").activeSelf);
		Assert.False(s.Get<Grill>("Steak Grid 1").isFilled);
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.steakBurnTotrial));

		s.Run("wait 1.2");
		Assert.False(s.Find("Bin Text").activeSelf);
		Assert.False(s.Find("Hand").activeSelf);
		Assert.Equal(1, Count("Steak"));

		// A raw steak is not binned; a plate is, for the same price.
		s.Run("drag Steak Bin", "wait 0.5");
		Assert.Equal(40, PlayerPrefs.GetInt(Constants.totalCoins));
		s.Run("drag Plate Bin", "wait 0.5");
		Assert.Equal(30, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TraySlotLightsOnlyForItsPlateAndKeepsIt()
	{
		Session s = Start((Constants.totalCoins, 50));
		s.Run("click \"Level 1\"", "click Play", "drag Plate \"Plate Tray 1\"", "drag Plate \"Espetada Tray 1\"", "drag \"Espetada Plate\" \"Espetada Tray 2\"");

		Assert.Contains(s.Lines, line => line.EndsWith("/Plate Tray 1: enabled Image"));
		Assert.Contains(s.Lines, line => line.EndsWith("/Espetada Tray 2: enabled Image"));
		Assert.DoesNotContain(s.Lines, line => line.EndsWith("/Espetada Tray 1: enabled Image"));

		// The plate stays on its slot, lit; the filled slot refuses a second plate, and the placed
		// one dropped on another slot goes back to its own.
		s.Run("wait 0.5", "drag Plate \"Plate Tray 1\"", "wait 0.5", "drag Kitchen/Plate \"Plate Tray 2\"", "wait 0.5");
		Assert.Equal(s.Find("Plate Tray 1").transform.position, s.Find("Kitchen/Plate").transform.position);
		Assert.True(s.Get<Image>("Plate Tray 1").enabled);
		Assert.False(s.Get<Image>("Plate Tray 2").enabled);
		Assert.Equal(2, Count("Plate"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.platePlaceTotrial));

		// Binned, it frees and darkens its slot for the bin's coins.
		s.Run("drag Kitchen/Plate Bin", "wait 0.5");
		Assert.Equal(40, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.False(s.Get<PlatePlacement>("Plate Tray 1").isFilled);
		Assert.False(s.Get<Image>("Plate Tray 1").enabled);
		Assert.Equal(1, Count("Plate"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelsUnlockItemsAndOkBuysAGrillWhenCoinsAllow()
	{
		Session s = Start((Constants.currentLevel, 2), (Constants.totalCoins, 350));
		Assert.False(s.Get<ItemDrag>("Rice Bowl").enabled);

		// Playing with levels 1 and 2 done unlocks what levels 2 and 3 give: the bowl and the glasses.
		s.Run("click \"Level 3\"", "click Play", "wait 1.5");
		Assert.True(s.Get<ItemDrag>("Rice Bowl").enabled);
		Assert.True(s.Get<Bowl>("Rice Bowl").enabled);
		Assert.Equal("rice bowl", SpriteOf(s, "Rice Bowl"));
		Assert.True(s.Find("Rice Bowl New").activeSelf);
		Assert.True(s.Get<ItemDrag>("Glass 1").isMoveable && s.Get<ItemDrag>("Glass 2").isMoveable);
		Assert.False(s.Get<ItemDrag>("Potato").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Rice Bowl Unlocked"));

		s.Run("click \"Steak Grid 3\"");
		Assert.True(s.Find("Purchase Overlay").activeSelf);
		Assert.Equal("You Can Purchase This Grill By 300 Coins. Are You Sure Want To Purchase?", TextOf(s, "Purchase Text"));
		s.Run("click OK", "wait 1");
		Assert.Equal(50, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.Equal("50", TextOf(s, "Coins Text"));
		Assert.True(s.Get<BoxCollider2D>("Steak Grid 3").enabled);
		Assert.False(s.Get<Image>("Steak Grid 3").enabled);
		Assert.False(s.Find("Purchase Overlay").activeSelf);

		// Not enough coins: told so, OK buys nothing.
		s.Run("click \"Vege Grid 3\"");
		Assert.Equal("You Can Purchase This Grill By 200 Coins.You Don't Have Enough Coins", TextOf(s, "Purchase Text"));
		s.Run("click OK", "wait 1");
		Assert.Equal(50, PlayerPrefs.GetInt(Constants.totalCoins));
		Assert.False(s.Get<BoxCollider2D>("Vege Grid 3").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("Vege Grid 3 Unlocked"));

		// The bought grill cooks.
		s.Run("drag Steak \"Steak Grid 3\"");
		Assert.True(s.Get<Grill>("Steak Grid 3").isFilled);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>The hand goes to the first place, then the second, for the first step not yet done;
	/// with the grill steps done it hides, and an unlocked bowl shows its own step.</summary>
	[Theory]
	[InlineData("", 0, "Plate Spot", "Plate Tray 1")]
	[InlineData("PlatePlaceTotrial", 0, "Steak Grid 1", "Steak Spot")]
	[InlineData("PlatePlaceTotrial SteakTotrial", 0, "Vege Grid 1", "Tomato Spot")]
	[InlineData("PlatePlaceTotrial SteakTotrial VegiTotrial", 0, null, null)]
	[InlineData("PlatePlaceTotrial SteakTotrial VegiTotrial", 1, "Rice Bowl Spot", "Rice Bowl Spot")]
	public void TutorialHandShowsTheNextStep(string done, int levelsDone, string first, string second)
	{
		Session s = Start(done.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(key => (key, 1))
			.Append((Constants.currentLevel, levelsDone)).ToArray());
		s.Run("click \"Level 1\"", "click Play");
		Vector3[] path = HandPath(s);

		Assert.Equal(first != null, s.Find("Hand").activeSelf);
		if (first != null)
		{
			int atFirst = System.Array.FindIndex(path, p => Near(s, p, first));
			Assert.True(atFirst >= 0 && System.Array.FindIndex(path, atFirst, p => Near(s, p, second)) >= atFirst);
		}
		Assert.Empty(Engine.Errors);
	}

	/// <summary>A plate put on its slot ends the plate step (the hand goes on to the steak step); a
	/// steak and a vegetable put on their grills end the grill steps, so the next start shows no hand.</summary>
	[Fact]
	public void PlacingThePlateAndGrillingEndTheirSteps()
	{
		Session s = Start();
		s.Run("click \"Level 1\"", "click Play", "drag Plate \"Plate Tray 1\"");
		Assert.Contains(HandPath(s), p => Near(s, p, "Steak Spot"));

		s.Run("drag Steak \"Steak Grid 1\"", "drag Tomato \"Vege Grid 1\"");
		s.Load();
		s.Run("click \"Level 1\"", "click Play", "wait 2");
		Assert.False(s.Find("Hand").activeSelf);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Where the hand is, every 0.05 s for 3 s.</summary>
	private static Vector3[] HandPath(Session s)
	{
		GameObject hand = s.Find("Hand");
		return Enumerable.Range(0, 60).Select(_ => { s.Run("wait 0.05"); return hand.transform.position; }).ToArray();
	}

	private static bool Near(Session s, Vector3 p, string name)
	{
		Vector3 q = s.Find(name).transform.position;
		return System.Math.Abs(p.x - q.x) < 0.01f && System.Math.Abs(p.y - q.y) < 0.01f;
	}

	[Fact]
	public void PauseFreezesTheClockUntilResume()
	{
		Session s = Start();
		s.Run("click \"Level 1\"", "click Play", "wait 2", "click Pause", "wait 1");
		string seconds = TextOf(s, "Clock Seconds");

		s.Run("wait 3");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.Find("Pause Overlay").activeSelf);
		Assert.Equal(seconds, TextOf(s, "Clock Seconds"));

		s.Run("click Resume", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.Find("Pause Overlay").activeSelf);
		Assert.NotEqual(seconds, TextOf(s, "Clock Seconds"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TimeOutShowsFailPopUpAndSavesTheLevel()
	{
		Session s = Start((Constants.totalCoins, 30), (Constants.soundSource, 0));
		s.Run("click \"Level 1\"", "click Play", "wait 63");

		Assert.True(s.Find("Fail Overlay").activeSelf);
		Assert.DoesNotContain(s.Lines, line => line.EndsWith("sound level fail"));
		Assert.False(s.Find("Complete Overlay").activeSelf);
		Assert.Equal(new[] { "0", ":01", "0", "/3", "30" },
			new[] { "Fail Minutes", "Fail Seconds", "Fail Served", "Fail Total", "Fail Coins Text" }.Select(n => TextOf(s, n)));
		Assert.All(new[] { "Fail Star 1", "Fail Star 2", "Fail Star 3" }, n => Assert.Equal("star empty", SpriteOf(s, n)));
		Assert.Contains("level0AchievedStars\t0", File.ReadAllLines(PlayerPrefs.FilePath));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.currentLevel));

		s.Run("click \"Fail Home\"");
		Assert.Contains(s.Lines, line => line.Contains("scene 0 asked"));
		Assert.True(s.Find("Level Selection").activeSelf);
		Assert.False(s.Get<Button>("Level 2").enabled);

		// A restart asks for the gameplay ad before the scene reloads.
		s.Run("click \"Level 1\"", "click Play", "wait 63", "click \"Fail Restart\"");
		Assert.Contains(s.Lines, line => line.EndsWith("Ad: GAMEPLAY requested, none shown"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AddMinuteAndStopTheClock()
	{
		Session s = Start();
		s.Run("click \"Level 1\"", "click Play", "wait 2", "click \"Add Minute\"");
		Assert.Equal("1:", TextOf(s, "Clock Minutes"));

		s.Run("click \"Stop Time\"", "wait 1");
		string seconds = TextOf(s, "Clock Seconds");
		s.Run("wait 3");
		Assert.Equal(seconds, TextOf(s, "Clock Seconds"));
		Assert.Empty(Engine.Errors);
	}
}
