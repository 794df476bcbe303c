/*
 * Drives the kitchen scene through the host's text commands (click, drag, wait, key) on a Session,
 * then checks scene objects, on-screen texts, saved integers and the host's logged lines. Each
 * test starts the scene through Kitchen, which hands saved preference pairs to Scenes.Start. Most
 * tests then call the Play extension, which picks a level, waits for the loading doors, seeds
 * Random and presses Play, so the orders drawn from that point on repeat from run to run. Every
 * test ends by asserting that Engine.Errors is empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fast-food kitchen's jobs (JOBS.md 1-16) and the rules they rest on, played through the host's
/// scene with the host's commands. After Play the random numbers are seeded: the first draw picks
/// the first order (level 1 always gets entry 2: Burger Bun, Patty, Tomato), the third decides
/// whether it wants a cake (seed 0: a cake; 1: none; 2: entry 3, fries and cola; 3: entry 1, hot dog
/// and fries, 75 s).
/// </summary>
public class KitchenTests
{
	/// <summary>
	/// Builds the level-1 burger. The 7 s wait falls between the patty being cooked (seen 6.1 s
	/// after placing) and burned (seen at 14.1 s). The tomato comes after the patty because a
	/// topping is refused until the meat is on the plate.
	/// </summary>
	private static readonly string[] burger = { "click Plate", "click \"Burger Bun\"", "click Patty", "wait 7", "drag \"Patty(Clone)\" \"Plate(Clone)\"", "drag Tomato \"Plate(Clone)\"" };
	/// <summary>
	/// Drops the first plate clone on the first customer's order; it follows burger when a finished
	/// burger is to be served.
	/// </summary>
	private const string serve = "drag \"Plate(Clone)\" \"Order 1\"";

	/// <summary>
	/// Each pair is a saved integer the scene starts with, so a test can begin at a given level,
	/// with a given coin total or with shop items already bought.
	/// </summary>
	private static Session Kitchen(params (string key, int value)[] prefs)
	{
		return Scenes.Start("kitchen", prefs);
	}

	/// <summary>
	/// Reads the saved total rather than the on-screen text; tests check both to show that the
	/// display follows the save.
	/// </summary>
	private static int Coins()
	{
		return PlayerPrefs.GetInt(Constants.totalCoinsFF);
	}

	/// <summary>
	/// Looks for the host's logged note that a scene index was asked for. In these tests the home
	/// buttons and Escape ask for 0, and the restart buttons ask for 1.
	/// </summary>
	private static bool Asked(Session session, int scene)
	{
		return session.Lines.Any(l => l.Contains("] scene " + scene + " asked"));
	}

	[Fact]
	public void StartRestoresLevelsStarsShopUnlocksCoinsAndMusic()
	{
		Session s = Kitchen((Constants.currentLevelFF, 2), ("levelFF0AchievedStars", 3), ("levelFF1AchievedStars", 1),
			(Constants.totalCoinsFF, 120), ("Cheese Shelf Purchased Unlocked", 1));

		// A saved level of 2 opens the button for level 3 but not level 4, so the button one past
		// the saved value is the highest one playable.
		Assert.True(s.Get<Button>("Level 3").enabled);
		Assert.False(s.Get<Button>("Level 4").enabled);
		// Three saved stars light all three star images of a level, and one lights only the first.
		Assert.Equal(new[] { true, true, true }, new[] { 1, 2, 3 }.Select(n => s.Get<Image>("Level 1 Star " + n).enabled));
		Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(n => s.Get<Image>("Level 2 Star " + n).enabled));
		Assert.Equal("120", s.Text("Coins Text"));
		Assert.True(s.Get<ItemDragFF>("Cheese").enabled);
		Assert.Null(s.Get<Image>("Cheese Shelf Lock"));
		Assert.False(s.Get<ItemDragFF>("Juice Glass").enabled);
		Assert.Contains(s.Lines, l => l.EndsWith("Level Music: plays level selection music"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PickingALevelPlaysTheLoadingDoorsThenShowsItsTargets()
	{
		// One second after the click the left door is at -320 and the selection screen is still
		// up. By 2.5 s it is back at -1000 and the target screen has replaced the selection, which
		// is why Play waits 2.5 s.
		Session s = Kitchen().Run("click \"Level 1\"", "wait 1");
		Assert.Equal(-320f, s.Find("Loading Left").transform.localPosition.x, 1);
		Assert.True(s.Shown("Level Selection"));
		s.Run("wait 1.5");
		Assert.Equal(-1000f, s.Find("Loading Left").transform.localPosition.x, 1);
		Assert.False(s.Shown("Level Selection"));
		Assert.True(s.Shown("Target Screen"));
		Assert.Equal("LEVEL: 1", s.Text("Target Level"));
		Assert.Equal("10", s.Text("Target Earning Value"));
		Assert.Equal("1", s.Text("Target Customers Value"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlayStartsTheClockAndCustomersArriveAt5_20_25And30Seconds()
	{
		// A saved level of 1 makes the Level 2 button playable, and Level 2 has five customers.
		Session s = Kitchen((Constants.currentLevelFF, 1)).Play(2, 3);
		Assert.Equal("1:", s.Text("Clock Minutes"));
		Assert.Equal("/5", s.Text("Customers Total"));
		// No order at 4.9 s but one at 5.6 s puts the first arrival at about 5 s after Play.
		s.Run("wait 4.9");
		Assert.False(s.Shown("Order 1"));

		s.Run("wait 0.7");
		OrderFF order = s.Get<OrderFF>("Order 1");
		Assert.Equal(new[] { "Hot Dog Bun", "Sausage", "Ketchup" }, order.hotDogDataInfo);
		Assert.Equal(new[] { "Hot Dog Bun", "Sausage", "Ketchup" }, new[] { 1, 2, 3 }.Select(n => s.Get<OrderDataFF>("Order 1 Hot Dog " + n).itemName));
		Assert.Equal("Fries", s.Get<OrderDataFF>("Order 1 Fries Item").itemName);
		Assert.True(s.Shown("Order 1 Hot Dog") && s.Shown("Order 1 Fries") && !s.Shown("Order 1 Burger") && !s.Shown("Order 1 Drink"));
		Assert.Equal(75, order.timeOfOrder);
		s.Run("wait 2");
		// 2.6 s into a 75 s order leaves (75 - 2.6) / 75 ≈ 0.965 of its bar filled.
		Assert.InRange(s.Get<Image>("Order 1 Time").fillAmount, 0.9f, 0.99f);
		// At 7.6 s after Play the seconds read 52.
		Assert.Equal("52", s.Text("Clock Seconds"));

		// Steps the clock from 7.6 s to 20.2, 25.2 and 30.2 s. Each step lands just past the next
		// arrival, and each new order gets a time between 60 and 90 s.
		foreach ((string wait, int arrived) in new[] { ("12.6", 2), ("5", 3), ("5", 4) })
		{
			Assert.False(s.Shown("Order " + arrived));
			s.Run("wait " + wait);
			Assert.True(s.Shown("Order " + arrived));
			Assert.InRange(s.Get<OrderFF>("Order " + arrived).timeOfOrder, 60, 90);
		}
		Assert.Empty(Engine.Errors);
	}

	// A topping is refused until the meat lies on the plate
	[Fact]
	public void BurgerAndHotDogAreBuiltOnPlatesOfTheirKind()
	{
		// The first Plate press makes Plate(Clone) and the second makes Plate(Clone)#2. The first
		// bun goes on the first free plate of its kind. The early tomato is refused, so the
		// burger's third entry keeps its placeholder.
		Session s = Kitchen().Play(1, 1).Run("click Plate", "click Plate", "click \"Burger Bun\"", "click \"Hot Dog Bun\"", "drag Tomato \"Plate(Clone)\"");
		PlateFF burgerPlate = s.Get<PlateFF>("Plate(Clone)");
		PlateFF hotDogPlate = s.Get<PlateFF>("Plate(Clone)#2");
		Assert.True(burgerPlate.isBurgerPlate && hotDogPlate.isHotDogPlate);
		Assert.Equal("Burger Item", burgerPlate.burgerInformations[2]);

		// Each meat press fills the first grill of its kind.
		s.Run("click Patty", "click Sausage");
		Assert.True(s.Get<GrillFF>("Patty Grill 1").isFilled && s.Get<GrillFF>("Sausage Grill 1").isFilled);
		// A tap on the cooking patty's cooked look places no second patty.
		s.Run("click \"Patty(Clone)(Clone)\"");
		Assert.False(s.Get<GrillFF>("Patty Grill 2").isFilled);
		// 6.1 s after placing, the patty counts as cooked but not yet burned.
		s.Run("wait 6.1");
		Assert.True(s.Get<ItemSpecificationsFF>("Patty(Clone)").isCooked);
		s.Run("drag \"Patty(Clone)\" \"Plate(Clone)\"", "drag \"Sausage(Clone)\" \"Plate(Clone)#2\"",
			"drag Tomato \"Plate(Clone)\"", "drag Ketchup \"Plate(Clone)#2\"", "wait 0.5");

		// Each list has five entries: the items placed, in order, followed by placeholder entries.
		// Moving the meat to a plate frees its grill.
		Assert.Equal(new[] { "Burger Bun", "Patty", "Tomato", "Burger Item", "Burger Item" }, burgerPlate.burgerInformations);
		Assert.Equal(new[] { "Hot Dog Bun", "Sausage", "Ketchup", "hot Dog Item", "hot Dog Item" }, hotDogPlate.hotDogInformations);
		Assert.Equal("burger with patty", s.Get<Image>("Plate(Clone)/Plate Bun").sprite.name);
		Assert.False(s.Get<GrillFF>("Patty Grill 1").isFilled || s.Get<GrillFF>("Sausage Grill 1").isFilled);
		Assert.Equal(0, s.Find("Dragged Items").transform.childCount);
		Assert.Empty(Engine.Errors);
	}

	// Left on the grill the patty burns; the plate refuses it, the bin takes it and plates
	[Fact]
	public void BurnedPattyIsRefusedByThePlateAndTheBinTakesItAndPlatesForTenCoins()
	{
		// Starts with 50 coins. A patty left 14.1 s on the grill has burned.
		Session s = Kitchen((Constants.totalCoinsFF, 50)).Play(1, 1).Run("click Plate", "click \"Burger Bun\"", "click Patty", "wait 14.1");
		Assert.True(s.Get<ItemSpecificationsFF>("Patty(Clone)").isBurned);
		Assert.Equal("patty burned", s.Get<Image>("Patty(Clone)").sprite.name);

		s.Run("drag \"Patty(Clone)\" \"Plate(Clone)\"");
		// The plate refuses the burned patty, so the plate's second entry stays a placeholder.
		Assert.Equal("Burger Item", s.Get<PlateFF>("Plate(Clone)").burgerInformations[1]);
		// Binning the burned patty costs 10 coins (50 to 40), shows the gold cut, frees the grill
		// and removes the patty, so Find throws.
		s.Run("drag \"Patty(Clone)\" Bin", "wait 0.5");
		Assert.Equal(40, Coins());
		Assert.Equal("40", s.Text("Coins Text"));
		Assert.True(s.Shown("Gold Cut"));
		Assert.False(s.Get<GrillFF>("Patty Grill 1").isFilled);
		Assert.Throws<System.ArgumentException>(() => s.Find("Patty(Clone)"));

		// Binning the plate costs another 10 coins (40 to 30) and frees its burger slot.
		s.Run("drag \"Plate(Clone)\" Bin", "wait 0.5");
		Assert.Equal(30, Coins());
		Assert.False(s.Get<PlatePlacementFF>("Burger Slot 1").isPlatePlaced);
		s.Run("click Plate");
		Assert.Equal("0", s.Find("Plate(Clone)").tag);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AutoTrashBinsBurnedMeatByItselfForFree()
	{
		// The patty burns at about 14.1 s, so by 14.6 s the auto trash has already removed it. It
		// does this without the bin's 10-coin charge and leaves no fire showing.
		Session s = Kitchen().Play(1, 1).Run("click \"Auto Trash\"", "click Patty", "wait 14.6");
		Assert.Throws<System.ArgumentException>(() => s.Find("Patty(Clone)"));
		Assert.False(s.Get<GrillFF>("Patty Grill 1").isFilled);
		Assert.False(s.Shown("Patty Grill 1 Fire"));
		Assert.Equal(0, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FryerCooksFriesIntoEveryFreeSlot()
	{
		// One press starts a 5 s fry; the bubbles show while it cooks and the fryer hint is
		// hidden.
		Session s = Kitchen().Play(1, 1).Run("click Fryer");
		FriesFF fryer = s.Get<FriesFF>("Fryer");
		Assert.True(fryer.isCooking && s.Shown("Fryer Bubbles"));
		Assert.False(s.Shown("Fryer Hint"));

		s.Run("wait 5.1");
		Assert.All(new[] { 1, 2, 3 }, n => Assert.True(s.Shown("Fries " + n) && s.Get<ItemDragFF>("Fries " + n) != null));
		Assert.True(s.Shown("Drag Fries Hint"));
		Assert.False(fryer.isCooking || s.Shown("Fryer Bubbles"));
		// A press while all three fries slots are full starts no new cooking.
		s.Run("click Fryer");
		Assert.False(fryer.isCooking);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ServedDrinkAndFriesClearTheOrderPayAndBringTheNextCustomerAndTheGlassRefills()
	{
		// The glass is read before Play: it cannot be dragged until the level runs, and 6.6 s
		// after Play it can.
		Session s = Kitchen((Constants.currentLevelFF, 1));
		ItemDragFF glass = s.Get<ItemDragFF>("Cola Glass 1");
		Assert.False(glass.isMoveable);
		s.Play(2, 2).Run("click Fryer", "wait 6.6");
		Assert.True(glass.isMoveable);
		OrderFF order = s.Get<OrderFF>("Order 1");
		Assert.Equal(("Cola", "Fries"), (order.coldDrink, order.fries));

		// Serving the drink clears that part of the order and makes the glass undraggable until it
		// refills, which the final 4 s wait shows.
		s.Run("drag \"Cola Glass 1\" \"Order 1\"");
		Assert.False(s.Shown("Order 1 Drink"));
		Assert.False(glass.isMoveable);
		s.Run("drag \"Fries 1\" \"Order 1\"");
		Assert.False(s.Shown("Fries 1"));
		Assert.False(s.Shown("Order 1 Fries"));
		// Once both parts are served, the order pays 20 coins to the saved total while the score
		// text shows 10. Within 1.1 s a second customer takes the first order spot, so
		// customerCounter reads 2.
		s.Run("wait 1.1");
		Assert.Equal(20, Coins());
		Assert.Equal("20", s.Text("Coins Text"));
		Assert.Equal("10", s.Text("Score Text"));
		Assert.Equal("1", s.Text("Customers Served"));
		Assert.True(s.Shown("Order 1"));
		Assert.Equal(2, s.Get<FFGameManager>("GameManager").customerCounter);
		s.Run("wait 4");
		Assert.True(glass.isMoveable);
		Assert.Empty(Engine.Errors);
	}

	// A wrong item or an unfinished burger is refused and goes back
	[Fact]
	public void WrongOrUnfinishedItemsAreRefusedAndGoBack()
	{
		// The first customer has arrived by 5.6 s. The level-1 order wants no drink, so the glass
		// is refused.
		Session s = Kitchen().Play(1, 1).Run("click Plate", "click \"Burger Bun\"", "wait 5.6", "drag \"Cola Glass 1\" \"Order 1\"");
		// On its way to the customer the plate passes over the bin, which is then no drop for it.
		Collider2D plate = s.Find("Plate(Clone)").GetComponent<Collider2D>();
		s.Get<TrashFF>("Bin").OnTriggerEnter2D(plate);
		s.Get<TrashFF>("Bin").OnTriggerExit2D(plate);
		s.Run(serve, "wait 0.5");
		OrderFF order = s.Get<OrderFF>("Order 1");
		// A refused plate leaves the order's wanted burger untouched and its completed count at 0.
		Assert.Equal(new[] { "Burger Bun", "Patty", "Tomato" }, order.burgerDataInfo);
		Assert.Equal(0, order.orderCompleteCount);
		Assert.True(s.Shown("Order 1 Burger"));
		// The plate lands back at its slot's x and y, to one decimal place.
		Assert.Equal(s.Find("Burger Slot 1").transform.position.x, s.Find("Plate(Clone)").transform.position.x, 1);
		Assert.Equal(s.Find("Burger Slot 1").transform.position.y, s.Find("Plate(Clone)").transform.position.y, 1);
		Assert.Equal(0, s.Find("Dragged Items").transform.childCount);
		Assert.Equal(0, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CakeOrderClosesOnlyOnceTheCakeIsServed()
	{
		// With seed 0 the first order also wants a cake, shown on the order.
		Session s = Kitchen().Play(1, 0).Run(burger);
		OrderFF order = s.Get<OrderFF>("Order 1");
		Assert.True(order.isCakeActive && s.Shown("Order 1 Cake"));

		// The served burger alone leaves the order open and pays nothing.
		s.Run(serve, "wait 1.2");
		Assert.True(s.Shown("Order 1"));
		Assert.Equal(0, Coins());
		// The cake plate returns to where it started after serving, so it can be used again.
		Vector3 home = s.Find("cake plate").transform.position;
		s.Run("drag \"cake plate\" \"Order 1\"");
		Assert.False(order.isCakeActive || s.Shown("Order 1 Cake"));
		Assert.Equal(home, s.Find("cake plate").transform.position);
		// Once the cake has been served, the order closes and pays the 10 coins.
		s.Run("wait 1.2");
		Assert.False(s.Shown("Order 1"));
		Assert.Equal(10, Coins());

		// A cake order (fries and cola) that times out leaves neither its cake nor its drink to the
		// next customer in its place: fries and cola close that order, a hot dog order takes no cola.
		s = Kitchen((Constants.currentLevelFF, 1)).Play(2, 0).Run("wait 65.2");
		// Seeding after the first customer has timed out fixes the draws of the order that next
		// fills the first spot.
		Random.InitState(2);
		s.Run("click Fryer", "wait 6.6", "drag \"Cola Glass 1\" \"Order 1\"", "drag \"Fries 1\" \"Order 1\"", "wait 1.2");
		Assert.Equal("1", s.Text("Customers Served"));
		s = Kitchen((Constants.currentLevelFF, 1)).Play(2, 0).Run("wait 65.2");
		Random.InitState(1);
		s.Run("wait 6.6", "drag \"Cola Glass 1\" \"Order 1\"");
		Assert.Equal(0, s.Get<OrderFF>("Order 1").orderCompleteCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TimePowerUpsAddAMinuteAndStopTheClock()
	{
		// Add Minute raises the minutes shown from 1 to 2.
		Session s = Kitchen().Play(1, 1).Run("click \"Add Minute\"");
		Assert.Equal("2:", s.Text("Clock Minutes"));
		s.Run("wait 2", "click \"Stop Time\"");
		string seconds = s.Text("Clock Seconds");
		// For 3 s after Stop Time, both the seconds and the minutes stay unchanged.
		s.Run("wait 3");
		Assert.Equal(seconds, s.Text("Clock Seconds"));
		Assert.Equal("2:", s.Text("Clock Minutes"));
		Assert.Empty(Engine.Errors);
	}

	// The served burger pays; the level completes, saves, pays the video, restarts
	[Fact]
	public void ServedLevelCompletesSavesStarsAndProgressPaysDoubleForTheVideoAndRestarts()
	{
		Session s = Kitchen().Play(1, 1).Run(burger).Run(serve);
		Assert.Equal(2, s.Get<FFGameManager>("GameManager").setTriggerOfGameManager);
		// Serving the finished burger hides the burger part of the order and empties its wanted
		// list.
		Assert.False(s.Shown("Order 1 Burger"));
		Assert.Empty(s.Get<OrderFF>("Order 1").burgerDataInfo);
		s.Run("wait 6");

		Assert.True(s.Shown("Level Complete"));
		Assert.False(s.Shown("Level Fail") || s.Shown("Rate Us Pop Up"));
		// Stars for level n are saved under the key for index n - 1. Finishing level 1 from a
		// saved level of 0 raises the saved level to 1.
		Assert.Equal(3, PlayerPrefs.GetInt("levelFF0AchievedStars"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
		Assert.All(new[] { 1, 2, 3 }, n => Assert.Equal("star", s.Get<Image>("Complete Star " + n).sprite.name));
		Assert.Equal(("1", "/1", "10", "10"), (s.Text("Complete Served"), s.Text("Complete Total"), s.Text("Complete Coins Text"), s.Text("Complete Score Text")));
		// The tip is between 2 and 4 and is added to the 10 earned, e.g. a tip of 3 leaves 13
		// coins.
		int tip = int.Parse(s.Text("Complete Tip"));
		Assert.InRange(tip, 2, 4);
		Assert.Equal(10 + tip, Coins());
		Assert.Equal((10 + tip).ToString(), s.Text("Coins Text"));

		// The video adds 20, twice the 10 the level earned, so coins reach 30 + tip.
		s.Run("click \"Complete Video\"", "wait 0.3");
		Assert.Equal(30 + tip, Coins());
		// The restart asks for scene 1 and leads back to level selection, where Level 2 is now
		// open and level 1 shows three stars.
		s.Run("click \"Complete Restart\"");
		Assert.True(Asked(s, 1));
		Assert.True(s.Shown("Level Selection"));
		Assert.True(s.Get<Button>("Level 2").enabled);
		Assert.True(s.Get<Image>("Level 1 Star 3").enabled);
		Assert.Empty(Engine.Errors);
	}

	// A replay leaves the progress alone, with the sound off silently; on every third level
	// the rating is asked for
	[Fact]
	public void ReplayKeepsProgressAsksForARatingOnEveryThirdLevelAndGoesHome()
	{
		// The saved level is 3 and level 1 is replayed with the sound preference at 0.
		Session s = Kitchen((Constants.currentLevelFF, 3), (Constants.soundSource, 0)).Play(1, 1).Run(burger).Run(serve, "wait 6");
		Assert.True(s.Shown("Level Complete"));
		Assert.DoesNotContain(s.Lines, l => l.EndsWith("sound level complete"));
		// Finishing an earlier level leaves the saved level at 3.
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.currentLevelFF));
		Assert.True(s.Shown("Rate Us Pop Up"));
		s.Run("click \"Rate No\"");
		Assert.False(s.Shown("Rate Us Pop Up"));
		s.Run("click \"Complete Home\"");
		Assert.True(Asked(s, 0));
		Assert.Empty(Engine.Errors);
	}

	// Customers whose time runs out leave unpaid; the clock running out fails the level,
	// once, though a customer waiting on a cake leaves later
	[Fact]
	public void TimedOutCustomersLeaveUnpaidAndTimeUpFailsTheLevelOnce()
	{
		// Level 2 with seed 0. After 82 s nobody has been served or paid, all five customers have
		// come, and the first order spot is still occupied.
		Session s = Kitchen((Constants.currentLevelFF, 1)).Play(2, 0).Run("wait 82");
		Assert.Equal(0, Coins());
		Assert.Equal("0", s.Text("Customers Served"));
		Assert.True(s.Shown("Order 1"));
		Assert.Equal(5, s.Get<FFGameManager>("GameManager").customerCounter);

		// At 125 s after Play the clock has run out: the fail screen shows and the saved level
		// stays at 1, so Level 3 stays closed.
		s.Run("wait 43");
		Assert.True(s.Get<FFGameManager>("GameManager").isTimeOut);
		Assert.True(s.Shown("Level Fail"));
		Assert.False(s.Shown("Level Complete"));
		Assert.Equal("0", s.Text("Fail Served"));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
		Assert.False(s.Get<Button>("Level 3").enabled);
		// By 40 s after the failure every order spot is empty. The coin total then equals the fail
		// tip alone, so a tip is paid even on a failed level.
		s.Run("wait 40");
		Assert.False(s.Shown("Order 1") || s.Shown("Order 2") || s.Shown("Order 3") || s.Shown("Order 4"));
		Assert.Equal(int.Parse(s.Text("Fail Tip")), Coins());

		// Every customer gone unserved before the time is up fails the level too.
		s = Kitchen().Play(1, 1).Run("wait 100");
		Assert.True(s.Shown("Level Fail"));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.currentLevelFF));
		Assert.Empty(Engine.Errors);
	}

	// Served fast, no more customers come than the level has, and it ends once
	[Fact]
	public void LevelWonWithTwoServedFastBringsNoExtraCustomerAndEndsOnce()
	{
		// With seed 19 the first two orders both want cola and fries; the second arrives in the
		// first spot shortly after the first is served.
		Session s = Kitchen((Constants.currentLevelFF, 1)).Play(2, 19).Run("click Fryer", "wait 6.6", "drag \"Cola Glass 1\" \"Order 1\"", "drag \"Fries 1\" \"Order 1\"",
			"wait 1.6", "drag \"Cola Glass 2\" \"Order 1\"", "drag \"Fries 2\" \"Order 1\"", "wait 22");
		Assert.Equal("2", s.Text("Customers Served"));
		// At 30.2 s after Play, when the clock test saw a fourth order, no fourth order is shown
		// here.
		Assert.False(s.Shown("Order 4"));
		s.Run("wait 100");
		Assert.True(s.Shown("Level Complete"));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.currentLevelFF));
		// Two served customers at 20 coins each pay 40, plus the tip.
		Assert.Equal(40 + int.Parse(s.Text("Complete Tip")), Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseFreezesTheKitchenUntilResumeAndLeadsToARestartOrHome()
	{
		// Pausing sets the time scale to 0, so neither the clock nor the 5 s customer arrival
		// moves.
		Session s = Kitchen().Play(1, 1).Run("click Pause", "wait 1");
		Assert.True(s.Shown("Pause Dialogue"));
		Assert.Equal(0f, Time.timeScale);
		string seconds = s.Text("Clock Seconds");
		s.Run("wait 5");
		Assert.Equal(seconds, s.Text("Clock Seconds"));
		Assert.False(s.Shown("Order 1"));

		// Resuming restores the scale to 1, and the first customer arrives within 5 s.
		s.Run("click Resume", "wait 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.Shown("Pause Overlay"));
		Assert.True(s.Shown("Order 1"));
		// A resume before the pop-up's half second leaves the kitchen running.
		s.Run("click Pause", "click Resume", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		// The restart and home buttons of the pause dialogue ask for scenes 1 and 0, and the time
		// scale is 1 again afterwards.
		s.Run("click Pause", "wait 1", "click \"Pause Restart\"");
		Assert.True(Asked(s, 1));
		s.Run("click Pause", "wait 1", "click \"Pause Home\"");
		Assert.True(Asked(s, 0));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	// Not enough coins buys nothing; "unlock everything" asks billing and is never
	// paid; the onion's cover keeps it until it is bought
	[Fact]
	public void ShopSellsItemsFinishedLevelsMadeAvailableOnlyForEnoughCoins()
	{
		// Saved level 3 and 90 coins. Pressing the unbought Burger Slot 2 brings up no purchase
		// pop-up, while the cheese shelf shows its hand and new marks.
		Session s = Kitchen((Constants.currentLevelFF, 3), (Constants.totalCoinsFF, 90)).Play(1, 1).Run("wait 1.1", "click \"Burger Slot 2\"");
		Assert.False(s.Shown("Purchase Overlay"));
		Assert.True(s.Shown("Cheese Shelf Hand") && s.Shown("Cheese Shelf New"));

		// The purchase pop-up names the 50-coin price and freezes time while it is open.
		s.Run("click \"Cheese Shelf\"", "wait 1");
		Assert.Equal("You Can Unlock This Item By 50 Coins. Are You Sure Want To Purchase?", s.Text("Purchase Text"));
		Assert.Equal(0f, Time.timeScale);
		// OK spends 50 of the 90 coins, leaving 40, and enables the cheese for dragging.
		s.Run("click OK", "wait 0.6");
		Assert.False(s.Shown("Purchase Overlay"));
		Assert.Equal(40, Coins());
		Assert.Equal("40", s.Text("Coins Text"));
		Assert.True(s.Get<ItemDragFF>("Cheese").enabled);
		Assert.True(s.Get<UnlockThingsFF>("Cheese Shelf").isPurchased);

		// With 40 coins, the 50-coin juice shows the not-enough-coins text instead of buying.
		s.Run("click \"Juice Shelf\"");
		Assert.Equal("You Can Unlock This Item By 50 Coins.You Don't Have Enough Coins", s.Text("Purchase Text"));
		// Unlock Everything only logs the billing request, so coins, the juice and both saved
		// flags stay unchanged.
		s.Run("click OK", "wait 0.6", "click \"Unlock Everything\"");
		Assert.Contains(s.Lines, l => l.Contains("unlock.everything"));
		Assert.Equal(40, Coins());
		Assert.False(s.Get<ItemDragFF>("Juice Glass").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("Juice Shelf Purchased Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.purchaseEverything));
		Assert.True(s.Shown("Onion Cover"));

		// The cover takes the onion's presses until the onion is bought.
		PlateFF plate = s.Run(burger).Run("drag Onion \"Plate(Clone)\"").Get<PlateFF>("Plate(Clone)");
		// With the onion covered, the drop adds nothing to the plate.
		Assert.DoesNotContain("Onion", plate.burgerInformations);
		s.Run("click \"Onion Shelf\"", "wait 1", "click OK", "wait 0.6", "drag Onion \"Plate(Clone)\"");
		Assert.False(s.Shown("Onion Cover"));
		// Once the onion is bought, it lands as the burger's fourth entry, after bun, patty and
		// tomato.
		Assert.Equal("Onion", plate.burgerInformations[3]);
		Assert.Empty(Engine.Errors);
	}

	// With every shop item bought, every order can come (orders 7-9 want orange juice)
	[Fact]
	public void EveryOrderCanComeWithEveryShopItemBought()
	{
		// Level 2 with seed 2, which gives a cola order when nothing is bought, gives orange juice
		// here.
		Session s = Kitchen(new[] { "Cheese Shelf", "Onion Shelf", "Juice Shelf", "Burger Slot 2", "Hot Dog Slot 2", "Patty Grill 3" }
			.Select(n => (n + " Purchased Unlocked", 1)).Append((Constants.currentLevelFF, 1)).ToArray()).Play(2, 2).Run("wait 5.6");
		Assert.Equal("Orange Juice", s.Get<OrderFF>("Order 1").coldDrink);
		Assert.Empty(Engine.Errors);
	}

	// Not enough coins shows the pop-up
	[Fact]
	public void UpgradeStoreSellsLevelsAndClosingItAppliesThem()
	{
		// Starts with 150 coins. The first burger upgrade costs 50, leaving 100, and sets the next
		// price to 100.
		Session s = Kitchen((Constants.totalCoinsFF, 150)).Run("click Upgrades", "wait 0.1", "click Ingredients", "click \"Upgrade Burger\"");
		Assert.True(s.Shown("Ingredient Menu") && !s.Shown("Equipment Menu"));
		Assert.Equal((100, 1, "100"), (Coins(), PlayerPrefs.GetInt("BurgerUpgrade"), s.Text("Burger Price")));
		Assert.Equal("dot green", s.Get<Image>("Burger Dot 1").sprite.name);

		// The grill upgrade takes the remaining 100 and sets the next price to 200.
		s.Run("click Equipment", "click \"Upgrade Grill\"");
		Assert.Equal((0, 1, "200", "0"), (Coins(), PlayerPrefs.GetInt("GrillUpgrade"), s.Text("Grill Price"), s.Text("Coins Text")));
		Assert.False(s.Shown("Enough Coins"));
		// With 0 coins, the second grill upgrade shows the Enough Coins pop-up and leaves the
		// level at 1.
		s.Run("click \"Upgrade Grill\"");
		Assert.True(s.Shown("Enough Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("GrillUpgrade"));

		// The video and the 1000-coin button together leave the total at 50.
		s.Run("click \"Enough Coins OK\"", "click \"Store Video\"", "wait 0.3", "click \"More Coins\"", "click \"Buy 1000 Coins\"");
		Assert.False(s.Shown("Enough Coins"));
		Assert.Equal(50, Coins());
		// The bought grill upgrade only takes effect when the store closes: it unlocks the third
		// sausage grill but not the fourth patty grill.
		Assert.False(s.Get<GrillFF>("Sausage Grill 3").itemUnlock);
		s.Run("click \"Close Store\"");
		Assert.False(s.Shown("Upgrade Store"));
		Assert.True(s.Get<GrillFF>("Sausage Grill 3").itemUnlock);
		Assert.False(s.Get<GrillFF>("Patty Grill 4").itemUnlock);
		Assert.Equal("1", s.Text("Burger Level"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GuideLeadsStepByStepUntilTheFirstFriesAndNeverAgain()
	{
		// On the first run the guide shows its hand in place of the plate hint.
		Session s = Kitchen().Play(1, 1).Run("click Plate");
		GuideController guide = s.Get<GuideController>("Guide");
		Assert.True(guide.gameObject.activeSelf);
		Assert.False(s.Shown("Plate Hint"));
		Assert.True(s.Shown("Tutorial Hand"));
		s.Run("click Plate");
		Assert.Equal("Click on burger.", guide.doText.text);
		// Each tap in turn sets the guide's next instruction; after the patty the guide moves its
		// hand to the fries.
		foreach ((string tap, string next) in new[] { ("\"Burger Bun\"", "Click on hot dog."), ("\"Hot Dog Bun\"", "Click on Sauages."), ("Sausage", "Click on patty."), ("Patty", "Start Cooking Fries.") })
		{
			s.Run("click " + tap);
			Assert.Equal(next, guide.doText.text);
		}
		Assert.True(guide.friesHand.activeSelf);
		Assert.False(guide.hand.activeSelf);
		s.Run("wait 1");
		Assert.False(s.Shown("Tutorial Hand"));

		// Starting the fryer ends the guide and saves TComplete as 1.
		s.Run("click Fryer", "wait 1.6");
		Assert.False(guide.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TComplete"));
		// After a reload, the saved TComplete keeps the guide and every hint hidden.
		s.Load();
		s.Play(1, 1);
		Assert.False(s.Shown("Guide"));
		Assert.All(new[] { "Plate", "Burger Bun", "Hot Dog Bun", "Patty", "Sausage" }, n => Assert.False(s.Shown(n + " Hint")));
		// The cooked look over a tapped patty is no hint.
		s.Run("click Patty", "wait 0.5");
		Assert.True(s.Find("Patty(Clone)").transform.GetChild(0).gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EscapeGoesHome()
	{
		// Escape from the kitchen asks for scene 0 and returns to level selection with the guide
		// hidden.
		Session s = Kitchen().Play(1, 1).Run("key Escape");
		Assert.True(Asked(s, 0));
		Assert.True(s.Shown("Level Selection"));
		Assert.False(s.Shown("Guide"));
		Assert.Empty(Engine.Errors);
	}
}

/// <summary>Steps of the kitchen tests: play a level with seeded orders, read a text, see what is on screen.</summary>
public static class KitchenSteps
{
	public static Session Play(this Session session, int level, int seed)
	{
		// The 2.5 s wait lets the loading doors finish, and seeding before Play fixes every draw
		// from Play onward.
		session.Run("click \"Level " + level + "\"", "wait 2.5");
		Random.InitState(seed);
		return session.Run("click Play");
	}

	public static string Text(this Session session, string name)
	{
		// Returns the text of the Text component on the named object.
		return session.Get<Text>(name).text;
	}

	public static bool Shown(this Session session, string name)
	{
		// Uses activeInHierarchy, so an object under an inactive parent counts as hidden. A name
		// that matches no object throws rather than returning false.
		return session.Find(name).activeInHierarchy;
	}
}
