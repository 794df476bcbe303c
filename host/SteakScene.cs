/*
 * Builds the steakhouse scene as a tree of objects under one canvas and wires every script field
 * the scene's scripts read. A single AudioSource and camera are made first and handed to nearly
 * every script. The managers come next and are cross-linked through GameManager. Then come the
 * table items, the bin, the grills, the tray slots, the HUD, the tutorial hand, the twenty level
 * buttons and the pop-ups. The `named` dictionary is filled as items and grills are made and read
 * back for the unlock list, the tutorial targets and the per-level unlocks, so those lookups must
 * come after the objects they name. Session calls Build between Engine.BeginLoad and
 * Engine.EndLoad.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The steakhouse scene, built as the engine would load it: the managers, the kitchen (table
/// items, grills, bin, tray slots), the HUD, the tutorial hand, level selection, the target screen
/// and the pop-ups, with the inspector values, button bindings and clip events the scripts expect.
/// Names are unique so that commands can use them ("Level 1", "Play", "Steak", "Steak Grid 1",
/// "Bin", "OK", "Pause"). A grill carries Grill, GrillTriggerScript and the collider it is dropped
/// on; an espetada grill's lock is its child "Espetada Grill N" (UnlockThings.unlockStove turns
/// that child's image off and the parent's collider on).
/// </summary>
public static class SteakScene
{
	/// <summary>
	/// The kind decides which ItemSpecifications flag is set and which sprites an item gets. Glass
	/// sets no flag; it only makes the item start unmovable.
	/// </summary>
	private enum Kind { Steak, Vegetable, Espetada, Bowl, Glass, Plate, EspetadaPlate }

	// The table, left to right. Plates carry the tag of a tray slot of their type, which Trash
	// parses when one is binned.
	private static readonly (string name, Kind kind)[] items =
	{
		("Steak", Kind.Steak), ("Steak 1", Kind.Steak), ("Steak 2", Kind.Steak),
		("Tomato", Kind.Vegetable), ("Potato", Kind.Vegetable), ("Brocoly", Kind.Vegetable),
		("Corn", Kind.Vegetable), ("Capsicum", Kind.Vegetable), ("Espetada", Kind.Espetada),
		("BBQ", Kind.Espetada), ("Rice Bowl", Kind.Bowl), ("Glass 1", Kind.Glass),
		("Glass 2", Kind.Glass), ("Plate", Kind.Plate), ("Espetada Plate", Kind.EspetadaPlate),
	};

	// UnlockThingsManager.unlockThings: indices 0-9 items, 10-16 grills.
	private static readonly string[] lockedItems = { "Glass 1", "Glass 2", "Rice Bowl", "BBQ", "Potato", "Brocoly", "Corn", "Capsicum", "Steak 1", "Steak 2" };
	/// <summary>
	/// Espetada entries name the lock child ("Espetada Grill N"), not the grid ("Espetada Grid N").
	/// Both arrays are concatenated into unlockThings, so reordering either one shifts the indices
	/// the unlock code uses.
	/// </summary>
	private static readonly string[] lockedGrills = { "Vege Grid 3", "Steak Grid 3", "Steak Grid 4", "Steak Grid 5", "Steak Grid 6", "Espetada Grill 2", "Espetada Grill 3" };

	// What each level unlocks (index 1 is level 2); levels 11-20 unlock nothing new.
	private static readonly string[][] unlocksOfLevel =
	{
		new string[0], new[] { "Rice Bowl" }, new[] { "Glass 1", "Glass 2" }, new[] { "Potato" }, new[] { "Steak 1" },
		new[] { "Corn" }, new[] { "BBQ" }, new[] { "Brocoly" }, new[] { "Steak 2" }, new[] { "Capsicum" },
	};

	/// <summary>
	/// A tray's index is its tag. A plate's tag is the index of the first slot of its type, so
	/// "Plate" gets "0" and "Espetada Plate" gets "2".
	/// </summary>
	private static readonly string[] trayTypes = { "Plate", "Plate", "Espetada Plate", "Espetada Plate" };

	/// <summary>
	/// Every name read from `named` must already be stored, or the dictionary lookup throws
	/// KeyNotFoundException and the load stops.
	/// </summary>
	public static void Build()
	{
		// This one source plays the sounds of the unlocks, bin, score, coins, clock, pause, levels
		// and end dialogs.
		AudioSource sounds = Make("Sounds", null, typeof(AudioSource)).Get<AudioSource>();
		Camera camera = Make("Main Camera", null, typeof(Camera)).Get<Camera>();
		Make("JsonDataHandler", null, typeof(JsonDataHandler));
		GameObject canvas = Make("Canvas", null, typeof(Canvas));
		canvas.tag = "Canvas";
		// The canvas shares the camera that GameManager and every ItemDrag receive.
		canvas.Get<Canvas>().worldCamera = camera;

		// Managers
		GameObject managers = Make("GameManager", null, typeof(GameManager));
		GameManager gm = managers.Get<GameManager>();
		GrillManager grillManager = Make("GrillManager", managers, typeof(GrillManager)).Get<GrillManager>();
		TableManager tableManager = Make("TableManager", managers, typeof(TableManager)).Get<TableManager>();
		UiManager ui = Make("UiManager", managers, typeof(UiManager)).Get<UiManager>();
		UnlockThingsManager unlocks = Make("UnlockThingsManager", managers, typeof(UnlockThingsManager)).Get<UnlockThingsManager>();
		gm.grillManager = grillManager;
		gm.tableManager = tableManager;
		gm.uiManager = ui;
		gm.unlockThingsManager = unlocks;
		gm.camera = camera;
		// Each sub-manager gets a reference back to the same GameManager that holds it.
		grillManager.gameManager = tableManager.gameManager = ui.gameManager = unlocks.gameManager = gm;
		unlocks.popDownSound = Asset<AudioClip>("pop down");
		unlocks.popDownSource = sounds;
		// Later entries with the same key overwrite earlier ones. For steak and vegetable grids
		// the grid and its lock are the same object, so the second write is harmless.
		Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

		// The kitchen: the table first, so that "Steak" finds the table's steak before a copy on a grill.
		GameObject kitchen = Make("Kitchen", canvas);
		GameObject table = Make("Table", kitchen);
		// Hidden marker shared by every ItemDrag as dumyObjectForCloneChild.
		GameObject marker = Make("Drag Marker", kitchen).Hidden();
		for (int i = 0; i < items.Length; i++)
		{
			(string name, Kind kind) = items[i];
			string art = name.ToLowerInvariant();
			bool locked = lockedItems.Contains(name);
			// Spots run left to right 80 apart. Steak (i = 0) sits at x = -560 and Espetada Plate
			// (i = 14) at x = 560.
			GameObject spot = Make(name + " Spot", table, At(-560f + 80f * i, -140f));
			// The item is a child of its spot, and its ItemDrag gets that spot as positionObject.
			GameObject item = Make(name, spot, typeof(ItemSpecifications), typeof(ItemDrag), typeof(BoxCollider2D));
			item.Clips("Coin Bar");
			ItemSpecifications spec = item.Get<ItemSpecifications>();
			spec.name = name;
			spec.isSteak = kind == Kind.Steak;
			spec.isVegetable = kind == Kind.Vegetable;
			spec.isBBQ = kind == Kind.Espetada;
			spec.isBowl = kind == Kind.Bowl;
			spec.isPlate = kind == Kind.Plate;
			spec.isEspetadaPlate = kind == Kind.EspetadaPlate;
			spec.normalImage = Asset<Sprite>(art);
			// Only cookable kinds get cooked and burned sprites. Bowls, glasses and plates keep
			// only normalImage.
			if (kind == Kind.Steak || kind == Kind.Vegetable || kind == Kind.Espetada)
			{
				spec.cookedImage = Asset<Sprite>(art + " cooked");
				spec.burnedSprite = Asset<Sprite>(art + " burned");
			}
			if (kind == Kind.Steak)
			{
				// Three cooking frames named after the item's art, for example "steak 1 cooking 1"
				// to "steak 1 cooking 3" for Steak 1.
				spec.imagesForFirstSteakAnimation = new[] { 1, 2, 3 }.Select(n => Asset<Sprite>(art + " cooking " + n)).ToArray();
				spec.glowImageOfSteak = Asset<Sprite>("steak glow");
			}
			if (kind == Kind.Plate || kind == Kind.EspetadaPlate)
			{
				// Plate gets tag "0" and Espetada Plate gets "2", matching the tags of the first
				// tray slot of each type.
				item.tag = System.Array.IndexOf(trayTypes, name).ToString();
			}
			ItemDrag drag = item.Get<ItemDrag>();
			drag.tableManager = tableManager;
			drag.parent = kitchen;
			drag.positionObject = spot;
			drag.camera = camera;
			drag.dumyObjectForCloneChild = marker;
			// Glasses become draggable once filled (GameManager.checkGlassIsFilled).
			drag.isMoveable = kind != Kind.Glass;
			// A locked item starts with its drag off and shows the "locked" sprite. normalImage
			// keeps the plain sprite, which UnlockThings later receives as originalImage.
			drag.enabled = !locked;
			item.Picture(locked ? art + " locked" : art);
			if (kind == Kind.Bowl)
			{
				// The Bowl script starts disabled.
				item.AddComponent<Bowl>().enabled = false;
			}
			if (locked)
			{
				UnlockThings unlock = item.Get<UnlockThings>();
				unlock.unlockThingsManager = unlocks;
				unlock.originalImage = spec.normalImage;
				unlock.popUpSound = Asset<AudioClip>("pop up");
				unlock.itemUnlockSound = Asset<AudioClip>("item unlocked");
				unlock.popUpSource = sounds;
				// The "NEW" label sits beside the item under the same spot and starts hidden. Its
				// "New Label" clip calls hidITeself after 2 s.
				GameObject label = Make(name + " New", spot, At(0f, 50f), typeof(MISC)).Hidden();
				label.Label("NEW");
				label.Event("New Label", ("hidITeself", 2f));
			}
			named[name] = item;
			named[name + " Spot"] = spot;
		}
		// The order is fixed: Glass 1, then Glass 2.
		gm.glasses = new[] { named["Glass 1"], named["Glass 2"] };
		tableManager.bowl = named["Rice Bowl"];

		// The bin; its text child plays the clip named as it and hides itself at its end.
		GameObject bin = Make("Bin", kitchen, At(560f, -250f), typeof(Trash), typeof(BoxCollider2D));
		Trash trash = bin.Get<Trash>();
		trash.gameManager = gm;
		trash.openTrashLid = Asset<Sprite>("bin open");
		// closeTrashLid is the sprite the bin starts with, so the lid shows closed at load.
		trash.closeTrashLid = bin.Picture("bin closed").sprite;
		trash.trashSound = Asset<AudioClip>("bin");
		trash.trashSource = sounds;
		GameObject binText = Make("Bin Text", bin, At(0f, 80f), typeof(MISC)).Hidden();
		// The label shows the trashed-coins constant with a minus sign, and its clip hides it
		// after 1 s.
		binText.Label("-" + Constants.trashedCoins);
		binText.Event("Bin Text", ("doOffTrashTextImage", 1f));
		gm.trash = trash;

		// Grills: steak grids have child 0 (fire) whose child 3 is the glow.
		GameObject grillRow = Make("Grills", kitchen);
		List<GameObject> grills = new List<GameObject>();
		// Grid x is x + 100 * (n - 1). Steak grids run from -520 to -20, vegetable grids from 130
		// to 330, and espetada grids from -520 to -320 on the upper row at y = 240.
		foreach ((string kind, int count, float x, float y) in new[] { ("Steak", 6, -520f, 120f), ("Vege", 3, 130f, 120f), ("Espetada", 3, -520f, 240f) })
		{
			for (int n = 1; n <= count; n++)
			{
				string name = kind + " Grid " + n;
				// Espetada Grid 1 is unlocked because "Espetada Grill 1" is not in lockedGrills.
				string lockName = kind == "Espetada" ? "Espetada Grill " + n : name;
				bool locked = lockedGrills.Contains(lockName);
				GameObject grid = Make(name, grillRow, At(x + 100f * (n - 1), y), typeof(Grill), typeof(GrillTriggerScript), typeof(BoxCollider2D), typeof(ItemSpecifications));
				Grill grill = grid.Get<Grill>();
				grill.grillManager = grillManager;
				grill.trash = bin;
				grill.steakGrill = kind == "Steak";
				grill.vegiGrill = kind == "Vege";
				grill.espetadaGrill = kind == "Espetada";
				grid.Get<ItemSpecifications>().name = name;
				grid.Get<ItemSpecifications>().isGrill = true;
				// A locked grid's collider is off, so Session's Trigger skips it and a drop onto
				// it does nothing.
				grid.Get<BoxCollider2D>().enabled = !locked;
				// Steak and vegetable grids show their own image as the lock; an espetada grid's
				// image is its rack, shown while something cooks on it.
				grid.Picture(kind == "Espetada" ? "espetada rack" : "grill lock", locked && kind != "Espetada");
				if (kind == "Steak")
				{
					// The fire is made before any other child, so it is child 0. Its three flames
					// are children 0 to 2 and the glow is child 3.
					GameObject fire = Make(name + " Fire", grid);
					for (int f = 1; f <= 3; f++)
					{
						Make(name + " Flame " + f, fire).Picture("flame");
					}
					Make(name + " Glow", fire).Hidden().Picture("steak glow");
				}
				if (locked)
				{
					GameObject lockObject = grid;
					if (kind == "Espetada")
					{
						// The lock child has its own Grill and ItemSpecifications but no collider.
						// Unlocking it enables the parent grid's collider.
						lockObject = Make(lockName, grid, typeof(Grill), typeof(ItemSpecifications));
						lockObject.Get<Grill>().espetadaGrill = true;
						lockObject.Get<Grill>().grillManager = grillManager;
						lockObject.Get<ItemSpecifications>().name = lockName;
						lockObject.Get<ItemSpecifications>().isGrill = true;
						lockObject.Picture("grill lock");
					}
					UnlockThings unlock = lockObject.Get<UnlockThings>();
					unlock.unlockThingsManager = unlocks;
					unlock.popUpSound = Asset<AudioClip>("pop up");
					unlock.itemUnlockSound = Asset<AudioClip>("item unlocked");
					unlock.popUpSource = sounds;
					named[lockName] = lockObject;
				}
				// Every grid is recorded under its own name. grillManager.grills then lists all
				// twelve grids in steak, vegetable, espetada order.
				named[name] = grid;
				grills.Add(grid);
			}
		}
		grillManager.grills = grills.ToArray();
		// lockedItems (10 names) come first and lockedGrills (7) second, giving indices 0-9 for
		// items and 10-16 for grills. Espetada entries resolve to the lock children.
		unlocks.unlockThings = lockedItems.Concat(lockedGrills).Select(name => named[name]).ToArray();

		// Tray slots, indexed by their tags.
		GameObject trayRow = Make("Trays", kitchen);
		gm.trays = new GameObject[trayTypes.Length];
		for (int i = 0; i < trayTypes.Length; i++)
		{
			// Slots 0 and 1 become "Plate Tray 1" and "Plate Tray 2". Slots 2 and 3 become
			// "Espetada Tray 1" and "Espetada Tray 2", because i - 1 gives 1 and 2.
			string name = trayTypes[i] == "Plate" ? "Plate Tray " + (i + 1) : "Espetada Tray " + (i - 1);
			GameObject tray = Make(name, trayRow, At(-300f + 150f * i, -280f), typeof(PlatePlacement), typeof(TriggerScript), typeof(BoxCollider2D));
			// The tag is the slot index, matching the plate tags set on the table.
			tray.tag = i.ToString();
			tray.Get<PlatePlacement>().type = trayTypes[i];
			// The tray's glow image starts disabled.
			tray.Picture("tray glow", false);
			gm.trays[i] = named[name] = tray;
		}

		// HUD
		GameObject hud = Make("HUD", canvas);
		GameObject scoreObject = Make("Score", hud, At(-500f, 320f), typeof(Score));
		Score score = scoreObject.Get<Score>();
		score.uiManager = ui;
		// Score plays its animations on the Animation that Clips adds, which holds the plain "Coin
		// Bar" clip.
		score.scoreAnims = scoreObject.Clips("Coin Bar");
		score.addScoreSound = Asset<AudioClip>("score");
		score.addScoreSource = sounds;
		Make("Score Text", scoreObject).Label("0");
		GameObject coinsObject = Make("Coins", hud, At(-200f, 320f), typeof(Coins));
		coinsObject.Clips("Coin Bar");
		Coins coins = coinsObject.Get<Coins>();
		coins.uiManager = ui;
		coins.star = Asset<Sprite>("star");
		coins.addCoinsSound = Asset<AudioClip>("coins");
		coins.addCoinsSource = sounds;
		GameObject bar = Make("Coins Bar", coinsObject);
		// The bar starts empty, and "show Coins" prints it as fill 0.
		bar.Picture("coin bar").fillAmount = 0f;
		Make("Coins Text", bar).Label("0");
		for (int s = 1; s <= 3; s++)
		{
			// The three stars sit at x = -20, 20 and 60 above the bar.
			Make("Coins Star " + s, bar, At(-60f + 40f * s, 30f)).Picture("star empty");
		}
		GameObject clockObject = Make("Clock", hud, At(100f, 320f), typeof(Clock));
		Clock clock = clockObject.Get<Clock>();
		clock.uiManager = ui;
		clock.clockSound = Asset<AudioClip>("clock tick");
		clock.clockSource = sounds;
		Make("Clock Minutes", clockObject).Label("0:");
		Make("Clock Seconds", clockObject).Label("00");
		GameObject customers = Make("Customers", hud, At(350f, 320f), typeof(CustomersCount));
		customers.Get<CustomersCount>().uiManager = ui;
		Make("Customers Icon", customers).Picture("c0");
		Make("Customers Served", customers).Label("0");
		Make("Customers Total", customers).Label("/0");
		ui.score = scoreObject;
		ui.coins = coinsObject;
		ui.timer = clockObject;
		ui.customerCount = customers;
		PauseScript pause = Make("Pause", hud, At(560f, 320f), typeof(PauseScript)).Get<PauseScript>();
		pause.gameObject.Picture("button pause");
		// Pressing Pause invokes pauseButtonClicked on the same object's script.
		pause.gameObject.OnClick(pause.pauseButtonClicked);
		pause.uiManager = ui;
		pause.pausePopUpSound = Asset<AudioClip>("pause pop up");
		pause.pausePopDownSound = Asset<AudioClip>("pause pop down");
		pause.buttonClick = Asset<AudioClip>("button");
		pause.pauseSource = sounds;
		MakeButton("Auto Trash", hud, At(560f, 200f), gm.doAutoTrashOnGM);
		MakeButton("Stop Time", hud, At(560f, 120f), ui.stopTimeOfOrderUM);
		MakeButton("Add Minute", hud, At(560f, 40f), ui.increaseTimeOfOrderUM);

		// Tutorial hand; "Hand Timer" is the object scaled to its own size as a 0.8 s timer.
		GameObject hand = Make("Hand", canvas).Hidden();
		hand.Picture("hand 1");
		Totorial totorial = Make("Tutorial", canvas, typeof(Totorial)).Get<Totorial>();
		totorial.gameManager = gm;
		totorial.hand = hand;
		// Hidden object given to the tutorial as `dumy`.
		totorial.dumy = Make("Hand Timer", canvas).Hidden();
		totorial.handImage1 = hand.GetComponent<Image>().sprite;
		totorial.handImage2 = Asset<Sprite>("hand 2");
		totorial.steakPosition = named["Steak Spot"];
		totorial.vegiPosition = named["Tomato Spot"];
		totorial.trashPosition = bin;
		totorial.steakGrill = named["Steak Grid 1"];
		totorial.vegiGrill = named["Vege Grid 1"];
		totorial.orderPosition = named["Plate Tray 1"];
		totorial.platePosition = named["Plate Spot"];
		totorial.bowlPosition = named["Rice Bowl Spot"];
		// This is the lock child of Espetada Grid 2, not the grid itself, because "Espetada Grill
		// 2" was stored for the child.
		totorial.espetadaGrill = named["Espetada Grill 2"];
		gm.totorial = totorial;

		// Level selection: LevelManager's parent is the screen it shows and hides.
		GameObject selection = Make("Level Selection", canvas);
		selection.Picture("level selection");
		LevelManager levelManager = Make("LevelManager", selection, typeof(LevelManager)).Get<LevelManager>();
		levelManager.gameManager = gm;
		levelManager.buttonSound = Asset<AudioClip>("button");
		levelManager.buttonSource = sounds;
		gm.levelManager = levelManager;
		GameObject levelGrid = Make("Levels", selection);
		// Twenty buttons in five columns. Level i + 1 sits at column i % 5 and row i / 5, so Level
		// 8 (i = 7) is at (0, 80).
		levelManager.levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			string name = "Level " + (i + 1);
			GameObject button = Make(name, levelGrid, At(-400f + 200f * (i % 5), 200f - 120f * (i / 5)), typeof(Level));
			// Each level button is tagged with its zero-based index.
			button.tag = i.ToString();
			button.Picture("level locked");
			Level level = button.Get<Level>();
			level.levelManager = levelManager;
			level.complete = Asset<Sprite>("level open");
			// Customers grow by one per level: 3 on Level 1 and 22 on Level 20.
			level.totalCustomers = 3 + i;
			// Minutes; the first level is short.
			level.timeOfLevel = i == 0 ? 1 : 2 + i / 5;
			level.randomRangeOfOrderNumber = 5;
			level.levelSelectSound = Asset<AudioClip>("level select");
			level.levelSelectSource = sounds;
			// Levels past the table unlock nothing. Level 2 (index 1) unlocks Rice Bowl, and Level
			// 1 unlocks nothing.
			level.itemsForUnlock = (i < unlocksOfLevel.Length ? unlocksOfLevel[i] : new string[0]).Select(item => named[item]).ToArray();
			button.OnClick(level.clickOnSelectLevelButton);
			// Each button starts disabled, so clicking it in Session reports "is locked" until a
			// script enables it.
			button.Get<Button>().enabled = false;
			Make(name + " Number", button).Label("");
			for (int s = 1; s <= 3; s++)
			{
				Make(name + " Star " + s, button, At(-40f + 20f * s, -40f)).Picture("star", false);
			}
			levelManager.levels[i] = button;
		}
		MakeButton("Home", selection, At(-560f, 320f), levelManager.clickOnHomeButton);

		// Target screen: its coins row shows the saved coins.
		levelManager.targetScreen = TargetScreen(canvas, "Coins", "Text", levelManager.clickOnPlayButton);

		// Purchase pop-up: 0 text, 1 OK, 2 Not Now; its pop-down hides the overlay.
		GameObject purchase = PopUp("Purchase Overlay", "Purchase Pop-up", canvas, typeof(MISC));
		purchase.Clips("Purchase Pop up");
		purchase.Event("Purchase Pop down", ("doOffBlackImageOfPurchaseDialogue", 0.5f));
		Make("Purchase Text", purchase).Label("");
		// OK calls clockOnOk and Not Now calls clickOnNotNow on the unlocks manager.
		MakeButton("OK", purchase, At(-100f, -100f), unlocks.clockOnOk);
		MakeButton("Not Now", purchase, At(100f, -100f), unlocks.clickOnNotNow);
		unlocks.purchaseDialogue = purchase;

		// Pause: the pop-up's end freezes the clock, the pop-down's end hides the overlay.
		GameObject pauseDialogue = PopUp("Pause Overlay", "Pause Dialogue", canvas, typeof(MISC));
		// The pop-up clip calls pauseGame at 0.5 s, and the pop-down clip hides the overlay at 0.5
		// s.
		pauseDialogue.Event("Pause Dialogue pop up", ("pauseGame", 0.5f));
		pauseDialogue.Event("Pause Dialogue pop down", ("doOffBlackImage", 0.5f));
		MakeButton("Resume", pauseDialogue, At(0f, 60f), pause.resumeButtonClicked);
		MakeButton("Pause Home", pauseDialogue, At(0f, -20f), pause.homeButtonClicked);
		MakeButton("Pause Restart", pauseDialogue, At(0f, -100f), pause.reStartButtonClicked);
		pause.pauseDialogue = pauseDialogue;

		// Level complete (levelDialogues[0]) and level fail ([1]), each under its own overlay:
		// 0-2 stars, 3 -> 1 coins, 4 -> 0 time (minutes, seconds), 1 customers (served, total),
		// 2 score; then restart and home.
		levelManager.levelDialogues = new GameObject[2];
		foreach ((string kind, int index) in new[] { ("Complete", 0), ("Fail", 1) })
		{
			GameObject dialog = PopUp(kind + " Overlay", "Level " + kind, canvas, typeof(GameOver));
			// The events run 0.2 s apart: stars at 0.3 s, time at 0.5 s, customers at 0.7 s, coins
			// at 0.9 s and score at 1.1 s.
			dialog.Event("Level " + kind + " pop up", ("setStars", 0.3f), ("showTime", 0.5f), ("showCustomers", 0.7f), ("countCoins", 0.9f), ("countScore", 1.1f));
			GameOver gameOver = dialog.Get<GameOver>();
			gameOver.gameManager = gm;
			gameOver.counting = Asset<AudioClip>("counting");
			gameOver.buttonSound = Asset<AudioClip>("button");
			gameOver.levelCompleteSound = Asset<AudioClip>("level complete");
			gameOver.levelFailSound = Asset<AudioClip>("level fail");
			gameOver.sourceToPlaySound = sounds;
			// stars[0] is the empty sprite and stars[1] the earned one.
			gameOver.stars = new[] { Asset<Sprite>("star empty"), Asset<Sprite>("star") };
			for (int s = 1; s <= 3; s++)
			{
				Make(kind + " Star " + s, dialog).Picture("star empty");
			}
			GameObject coinsPanel = Make(kind + " Coins", dialog);
			Make(kind + " Coins Icon", coinsPanel).Picture("coin");
			Make(kind + " Coins Text", coinsPanel).Label("0");
			GameObject stats = Make(kind + " Stats", dialog);
			GameObject time = Make(kind + " Time", stats);
			Make(kind + " Minutes", time).Label("0");
			Make(kind + " Seconds", time).Label(":00");
			GameObject served = Make(kind + " Customers", stats);
			Make(kind + " Served", served).Label("0");
			Make(kind + " Total", served).Label("/0");
			GameObject scorePanel = Make(kind + " Score", stats);
			Make(kind + " Score Text", scorePanel).Label("0");
			MakeButton(kind + " Restart", dialog, At(-100f, -200f), gameOver.reStartGame);
			MakeButton(kind + " Home", dialog, At(100f, -200f), gameOver.clickOnHomeButton);
			levelManager.levelDialogues[index] = dialog;
		}
	}
}
