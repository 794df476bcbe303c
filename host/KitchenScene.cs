using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Scene 1, the fast-food kitchen, built as the engine would load it: FFGameManager and its managers,
/// the kitchen (tap sources, grills, plate slots, toppings, drinks, fryer, fries, bin, cake, orders),
/// the HUD, the tutorial, level selection, the target screen, the shop, the upgrade store and the
/// pop-ups, with the children each script reaches by index, the inspector values, the button
/// bindings and the clip events. Names are unique so that commands can use them ("Level 1", "Play",
/// "Plate", "Burger Bun", "Patty", "Patty Grill 1", "Tomato", "Cola Glass 1", "Fryer", "Fries 1",
/// "Bin", "cake plate", "Order 1", "OK", "Pause", ...). Tapped copies keep the engine's names:
/// "Plate(Clone)", "Patty(Clone)", "Sausage(Clone)". The cake is "cake plate", the one name
/// OrderTriggerFF and TrashFF let pass without ItemSpecificationsFF.
/// </summary>
public static class KitchenScene
{
	// GrillManagerFF.grills in order. "Patty Grill 3" is sold in the shop; the last three open with
	// the upgrade store's grill levels 1 to 3 (LockManager.upgradeGrills).
	private static readonly string[] grillNames = { "Patty Grill 1", "Sausage Grill 1", "Patty Grill 2", "Sausage Grill 2", "Patty Grill 3", "Sausage Grill 3", "Patty Grill 4", "Sausage Grill 4" };
	private static readonly string[] upgradeGrills = { "Sausage Grill 3", "Patty Grill 4", "Sausage Grill 4" };

	// PlateManagerFF.platePlacements in order (a placed plate's tag is its index); shop slots start taken.
	private static readonly (string name, bool burger, bool shop)[] slots = { ("Burger Slot 1", true, false), ("Hot Dog Slot 1", false, false), ("Burger Slot 2", true, true), ("Hot Dog Slot 2", false, true) };

	// UnlockThingsManagerFF.unlockThings in order: price, the orders open once it is bought
	// (randomNumberForOrder: orders 5-9 need cheese, onion or orange juice) and the level index
	// whose itemsForUnlock makes it available.
	private static readonly (string name, int price, int orders, int level)[] shop =
	{
		("Cheese Shelf", 50, 6, 1), ("Onion Shelf", 40, 7, 2), ("Juice Shelf", 50, 8, 3),
		("Burger Slot 2", 60, 9, 4), ("Hot Dog Slot 2", 60, 10, 5), ("Patty Grill 3", 100, 10, 6),
	};

	// Upgrade store rows: title, the name its method takes, prices of levels 1-3, LockManager's key
	// (the grill row opens grills instead).
	private static readonly (string title, string arg, int[] prices, string key)[] equipment =
	{
		("Grill", "Grill", new[] { 100, 200, 300 }, null), ("Juice Machine", "Juice Machine", new[] { 80, 160, 240 }, "JuiceMahineUpgrade"),
		("Plate", "Plate", new[] { 60, 120, 180 }, "PlateUpgrade"), ("Fries Machine", "Fires Machine", new[] { 80, 160, 240 }, "FriesMachineUpgrade"),
	};
	private static readonly (string title, string arg, int[] prices, string key)[] ingredients =
	{
		("Burger", "Burger", new[] { 50, 100, 150 }, "BurgerUpgrade"), ("Hot Dog", "HotDog", new[] { 50, 100, 150 }, "HotDogUpgrade"),
		("Juice", "Juice", new[] { 40, 80, 120 }, "JuiceUpgrade"), ("Fries", "Fries", new[] { 40, 80, 120 }, "FriesUpgrade"),
	};

	// LockManager's keys of the other upgrades and the labels that show their levels on the kitchen's items.
	private static readonly Dictionary<string, string> levelLabels = new Dictionary<string, string>
	{
		{ "JuiceMahineUpgrade", "Drink Machine Level" }, { "PlateUpgrade", "Plate Level" }, { "FriesMachineUpgrade", "Fryer Level" },
		{ "BurgerUpgrade", "Burger Level" }, { "HotDogUpgrade", "Hot Dog Level" }, { "JuiceUpgrade", "Juice Level" }, { "FriesUpgrade", "Fries Level" },
	};

	private static AudioClip Sfx(string name)
	{
		return Asset<AudioClip>(name);
	}

	private static AnimationClip Named(AnimationClip clip, string name)
	{
		clip.name = name;
		return clip;
	}

	public static void Build()
	{
		AudioSource sounds = Make("Sounds", null, typeof(AudioSource)).Get<AudioSource>();
		AudioSource levelMusic = Make("Level Music", null, typeof(AudioSource)).Get<AudioSource>();
		levelMusic.clip = Sfx("level selection music");
		AudioSource gameMusic = Make("Kitchen Music", null, typeof(AudioSource)).Get<AudioSource>();
		gameMusic.clip = Sfx("kitchen music");
		Camera camera = Make("Main Camera", null, typeof(Camera)).Get<Camera>();
		Make("JsonDataHandler", null, typeof(JsonDataHandler));

		// Managers
		GameObject managers = Make("GameManager", null, typeof(FFGameManager));
		FFGameManager gm = managers.Get<FFGameManager>();
		PlateManagerFF plates = Make("PlateManager", managers, typeof(PlateManagerFF)).Get<PlateManagerFF>();
		GrillManagerFF grillManager = Make("GrillManager", managers, typeof(GrillManagerFF)).Get<GrillManagerFF>();
		ColdDrinkManagerFF drinks = Make("ColdDrinkManager", managers, typeof(ColdDrinkManagerFF)).Get<ColdDrinkManagerFF>();
		OrderManagerFF orderManager = Make("OrderManager", managers, typeof(OrderManagerFF)).Get<OrderManagerFF>();
		UiManagerFF ui = Make("UiManager", managers, typeof(UiManagerFF)).Get<UiManagerFF>();
		CoinsAnimationManagerFF coinAnimations = Make("CoinsAnimationManager", managers, typeof(CoinsAnimationManagerFF)).Get<CoinsAnimationManagerFF>();
		UnlockThingsManagerFF unlocks = Make("UnlockThingsManager", managers, typeof(UnlockThingsManagerFF)).Get<UnlockThingsManagerFF>();
		LockManager lockManager = Make("LockManager", managers, typeof(LockManager)).Get<LockManager>();
		gm.plateManagerFF = plates;
		gm.grillManagerFF = grillManager;
		gm.coldDrinkManagerFF = drinks;
		gm.orderManagerFF = orderManager;
		gm.uiManagerFF = ui;
		gm.coinsAnimationManagerFF = coinAnimations;
		gm.unlockThingsManagerFF = unlocks;
		gm.camera = camera;
		gm.levelSelectionMusic = levelMusic;
		gm.gamePlayMusic = gameMusic;
		gm.randomNumberForSelectOrder = 5;
		plates.ffGameManager = grillManager.ffGameManager = drinks.ffGameManager = orderManager.ffGameManager = ui.ffGameManager = coinAnimations.ffGameManager = unlocks.ffGameManager = gm;
		plates.plateCamera = camera;
		unlocks.popDownSound = Sfx("pop down");
		unlocks.buttonSound = Sfx("button");
		unlocks.popDownSource = sounds;
		Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
		Dictionary<string, Text> levelTexts = new Dictionary<string, Text>();
		void LevelLabel(string key, GameObject parent)
		{
			levelTexts[key] = Make(levelLabels[key], parent, At(0f, -50f)).Label("0");
		}

		GameObject canvas = Make("Canvas", null, typeof(Canvas));
		canvas.tag = "Canvas";
		canvas.Get<Canvas>().worldCamera = camera;
		GameObject kitchen = Make("Kitchen", canvas);
		kitchen.Picture("kitchen");
		// Layers made now and put at the kitchen's end, so that a dragged copy named as its source
		// ("Tomato") comes after the source when a command looks the name up.
		GameObject placedPlates = Make("Placed Plates", null);
		GameObject grillItems = Make("Grill Items", null);
		GameObject dragged = Make("Dragged Items", null);
		// The object copied under each dragged copy, and the one tweened to its own size as a timer.
		GameObject marker = Make("Drag Marker", kitchen).Hidden();
		marker.Picture("drag shadow");
		GameObject timer = Make("Tween Timer", kitchen).Hidden();

		// A shop item: its next three children are the lock, the tapping hand and the "NEW" label
		// (the hand and the label show once a level makes the item available).
		void Shop(GameObject go)
		{
			Make(go.name + " Lock", go).Picture("lock");
			Make(go.name + " Hand", go).Hidden().Picture("hand 1");
			GameObject label = Make(go.name + " New", go).Hidden();
			label.Label("NEW");
			label.Clips("New Label");
			(string name, int price, int orders, int level) item = shop.First(s => s.name == go.name);
			UnlockThingsFF unlock = go.Get<UnlockThingsFF>();
			unlock.unlockThingsManagerFF = unlocks;
			unlock.dumy = timer;
			unlock.price40 = item.price == 40;
			unlock.price50 = item.price == 50;
			unlock.price60 = item.price == 60;
			unlock.price100 = item.price == 100;
			unlock.randomNumberForOrder = item.orders;
			unlock.hands = new[] { Asset<Sprite>("hand 1"), Asset<Sprite>("hand 2") };
			unlock.popUpSound = Sfx("pop up");
			unlock.itemUnlockSound = Sfx("item unlocked");
			unlock.itemAppear = Sfx("item appears");
			unlock.popUpSource = sounds;
			named[go.name] = go;
		}

		ItemSpecificationsFF Spec(GameObject item, string name, string art)
		{
			ItemSpecificationsFF spec = item.Get<ItemSpecificationsFF>();
			spec.name = name;
			spec.normalImage = item.Picture(art).sprite;
			return spec;
		}

		// The bin: its lid sprites and the red "-10" it flashes.
		GameObject bin = Make("Bin", kitchen, At(560f, -250f), typeof(TrashFF), typeof(BoxCollider2D));
		TrashFF trash = bin.Get<TrashFF>();
		trash.ffGameManager = gm;
		trash.trashLids = new[] { Asset<Sprite>("bin open"), Asset<Sprite>("bin closed") };
		bin.Picture("bin").sprite = trash.trashLids[1];
		trash.itemPlaceSound = Sfx("bin");
		trash.itemPlaceSource = sounds;
		GameObject goldCut = Make("Gold Cut", bin, At(0f, 80f), typeof(TransitionAlpha)).Hidden();
		goldCut.Label("-" + Constants.trashedCoins);
		goldCut.Get<TransitionAlpha>().enabled = false;
		trash.goldCut = goldCut;
		gm.trashFF = trash;

		// Fries corner: child 0 the drag-fries hint, then the table with its slots.
		GameObject friesCorner = Make("Fries Corner", kitchen);
		Make("Drag Fries Hint", friesCorner, At(300f, -120f)).Hidden().Picture("hint drag fries");
		GameObject friesTable = Make("Fries Table", friesCorner, typeof(TableManagerFF));
		TableManagerFF table = friesTable.Get<TableManagerFF>();
		table.ffGameManager = gm;
		table.parentForFriesDrag = dragged;
		table.cameraForFriesDrag = camera;
		table.dumyObjectForCloneOfChild = marker;
		table.fries = new GameObject[3];
		table.positionOfFries = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			table.positionOfFries[i] = Make("Fries Spot " + (i + 1), friesTable, At(250f + 70f * i, -200f));
			// No children: ItemDragFF drags a copy (with the table's marker under it), and the
			// served copy is destroyed while the slot is hidden for a refill.
			GameObject fries = Make("Fries " + (i + 1), friesTable, At(250f + 70f * i, -200f), typeof(TransitionScale), typeof(BoxCollider2D)).Hidden();
			fries.tag = i.ToString();
			Spec(fries, "Fries", "fries box").isFries = true;
			fries.Get<Image>().enabled = false;
			fries.Clips("Fries Appear");
			table.fries[i] = fries;
		}
		gm.tableManagerFF = table;
		plates.tableManagerFF = table;
		LevelLabel("FriesUpgrade", friesCorner);

		void Drag(GameObject item, GameObject home, bool moveable)
		{
			ItemDragFF drag = item.Get<ItemDragFF>();
			drag.isMoveable = moveable;
			drag.parent = dragged;
			drag.positionObject = home;
			drag.camera = camera;
			drag.dumyObjectForCloneChild = marker;
			drag.tableManagerFF = table;
		}

		// Tap sources: each lies on a tray whose child 0 is the first-tap hint (child 2 shows the
		// ingredient's upgrade level).
		GameObject Source(string name, Vector3 at, string levelKey)
		{
			GameObject tray = Make(name == "Plate" ? "Plate Stack" : name + " Tray", kitchen, at);
			Make(name + " Hint", tray, At(0f, 60f)).Picture("hint tap");
			GameObject item = Make(name, tray, typeof(TappingOnItemFF), typeof(ItemSpecificationsFF), typeof(TransitionScale), typeof(BoxCollider2D));
			item.Get<TappingOnItemFF>().tableManagerFF = table;
			Spec(item, name, name.ToLowerInvariant());
			if (levelKey != null)
			{
				LevelLabel(levelKey, tray);
			}
			return item;
		}
		GameObject plate = Source("Plate", At(-560f, -250f), "PlateUpgrade");
		plate.Get<ItemSpecificationsFF>().isPlate = true;
		PlateFF plateFF = plate.Get<PlateFF>();
		plateFF.placedItems = new[] { "Plate Bun", "Plate Meat", "Plate Extra 1", "Plate Extra 2", "Plate Extra 3" }
			.Select(n => { GameObject spot = Make(n, plate); spot.Picture("none", false); return spot; }).ToArray();
		GameObject burgerBun = Source("Burger Bun", At(-420f, -250f), "BurgerUpgrade");
		burgerBun.Get<ItemSpecificationsFF>().isBuger = true;
		Source("Hot Dog Bun", At(-300f, -250f), "HotDogUpgrade").Get<ItemSpecificationsFF>().isHotDog = true;
		foreach (string meat in new[] { "Patty", "Sausage" })
		{
			GameObject item = Source(meat, meat == "Patty" ? At(-560f, 0f) : At(-560f, 120f), null);
			ItemSpecificationsFF spec = item.Get<ItemSpecificationsFF>();
			spec.isPatty = meat == "Patty";
			spec.isSausage = meat == "Sausage";
			string art = meat.ToLowerInvariant();
			spec.cookImage = Asset<Sprite>(art + " cooked");
			spec.burnImage = Asset<Sprite>(art + " burned");
			spec.bunMeatImage = Asset<Sprite>(meat == "Patty" ? "burger with patty" : "hot dog with sausage");
			// GrillFF.itemIsCooked plays the clip named as the grill the meat lies on.
			item.Clips(grillNames);
		}

		// Grills: 0 fire, 1 hint (the shop grill's lock), 2 hand, 3 "NEW", 4 smoke, 5 burn smoke.
		GameObject grillRow = Make("Grills", kitchen);
		grillManager.grills = new GameObject[grillNames.Length];
		for (int i = 0; i < grillNames.Length; i++)
		{
			string name = grillNames[i];
			bool sold = shop.Any(s => s.name == name);
			GameObject grill = Make(name, grillRow, At(-420f + 110f * (i / 2), i % 2 == 0 ? 0f : 120f), typeof(GrillFF));
			grill.Picture("grill");
			GrillFF g = grill.Get<GrillFF>();
			g.grillManagerFF = grillManager;
			g.tableManagerFF = table;
			g.parentForDragItem = grillItems;
			g.trash = bin;
			g.grillCamera = camera;
			g.isPattyGrill = name.StartsWith("Patty");
			g.isSausageGrill = name.StartsWith("Sausage");
			g.itemUnlock = !upgradeGrills.Contains(name);
			g.isFilled = sold;
			g.grillSound = Sfx("sizzle");
			g.cookSound = Sfx("cooked");
			g.burnSound = Sfx("burned");
			g.grillSource = sounds;
			Make(name + " Fire", grill).Hidden().Picture("fire");
			if (sold)
			{
				Shop(grill);
			}
			else
			{
				Make(name + " Hint", grill, At(0f, 60f)).Hidden().Picture("hint drop on plate");
				Make(name + " Hand", grill).Hidden().Picture("hand 1");
				Make(name + " New", grill).Hidden().Label("NEW");
			}
			Make(name + " Smoke", grill).Hidden().Picture("smoke");
			Make(name + " Burn Smoke", grill).Hidden().Picture("black smoke");
			grillManager.grills[i] = named[name] = grill;
		}

		// Plate slots; a shop slot shows the locked look and has the marks at 4/5/6 (hot dog) or 6/7/8 (burger).
		GameObject counter = Make("Counter", kitchen);
		plates.platePlacements = new GameObject[slots.Length];
		for (int i = 0; i < slots.Length; i++)
		{
			(string name, bool burger, bool sold) = slots[i];
			GameObject slot = Make(name, counter, At(-150f + 160f * i, -120f), typeof(PlatePlacementFF));
			PlatePlacementFF placement = slot.Get<PlatePlacementFF>();
			placement.isBugerPlate = burger;
			placement.isHotDogPlate = !burger;
			placement.isPlatePlaced = sold;
			if (sold)
			{
				slot.Picture("slot locked");
				for (int part = 1; part <= (burger ? 6 : 4); part++)
				{
					Make(name + " Part " + part, slot).Picture("slot part");
				}
				Shop(slot);
			}
			plates.platePlacements[i] = named[name] = slot;
		}

		// Toppings (dragged copies), and the shelves the shop sells: a price-50 shelf's child 0 is
		// the item, a price-40 shelf's child 0 the cover drawn over the item, which lies before
		// the shelf at its spot.
		GameObject toppings = Make("Toppings", kitchen);
		GameObject Topping(string name, GameObject parent, Vector3 at)
		{
			GameObject item = Make(name, parent, at, typeof(ItemDragFF), typeof(ItemSpecificationsFF), typeof(TransitionScale), typeof(BoxCollider2D));
			ItemSpecificationsFF spec = Spec(item, name, name.ToLowerInvariant());
			spec.isKatchup = name == "Ketchup";
			spec.isVegitable = !spec.isKatchup;
			Drag(item, item, true);
			return item;
		}
		Topping("Tomato", toppings, At(-100f, -250f));
		Topping("Lettuce", toppings, At(0f, -250f));
		Topping("Ketchup", toppings, At(100f, -250f));
		GameObject cheeseShelf = Make("Cheese Shelf", toppings, At(200f, -250f));
		GameObject cheese = Topping("Cheese", cheeseShelf, Vector3.zero);
		cheese.Clips("Coin Bar");
		cheese.Get<ItemDragFF>().enabled = false;
		cheese.Get<Image>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		Shop(cheeseShelf);
		Topping("Onion", toppings, At(300f, -250f));
		GameObject onionShelf = Make("Onion Shelf", toppings, At(300f, -250f));
		Make("Onion Cover", onionShelf).Picture("shelf cover").GetComponent<RectTransform>().sizeDelta = new Vector2(90f, 90f);
		Shop(onionShelf);

		// Drinks: a machine (ColdDrinkFF: 0 pouring frames, 1 fill) fills its glass (tag: its index).
		GameObject drinkRow = Make("Drinks", kitchen);
		GameObject juiceShelf = Make("Juice Shelf", drinkRow, At(420f, 60f));
		(string machine, string glass, string drink)[] drinkSpots = { ("Cola Machine 1", "Cola Glass 1", "Cola"), ("Cola Machine 2", "Cola Glass 2", "Cola"), ("Juice Machine", "Juice Glass", "Orange Juice") };
		drinks.coldDrinks = new GameObject[drinkSpots.Length];
		drinks.glassPlaces = new GameObject[drinkSpots.Length];
		for (int i = 0; i < drinkSpots.Length; i++)
		{
			(string machineName, string glassName, string drink) = drinkSpots[i];
			string art = drink.ToLowerInvariant();
			GameObject machine = Make(machineName, drinkRow, At(200f + 110f * i, 160f), typeof(ColdDrinkFF));
			machine.Picture("drink machine");
			GameObject pouring = Make(machineName + " Pouring", machine, typeof(PouringImages)).Hidden();
			pouring.Get<PouringImages>().images = new[] { Asset<Sprite>(art + " pouring 1"), Asset<Sprite>(art + " pouring 2") };
			pouring.Picture(art + " pouring 1");
			Make(machineName + " Fill", machine).Picture(art + " fill").fillAmount = 0f;
			GameObject glass = Make(glassName, i < 2 ? drinkRow : juiceShelf, i < 2 ? At(200f + 110f * i, 60f) : Vector3.zero,
				typeof(ItemDragFF), typeof(ItemSpecificationsFF), typeof(TransitionScale), typeof(BoxCollider2D));
			glass.tag = i.ToString();
			Spec(glass, drink, art + " glass").isColdDrink = true;
			Drag(glass, glass, false);
			ColdDrinkFF cold = machine.Get<ColdDrinkFF>();
			cold.coldDrinkManagerFF = drinks;
			cold.dumy = timer;
			cold.glassToBeFilled = glass;
			cold.drinkFillSound = Sfx("pouring");
			cold.drinkFillSource = sounds;
			drinks.coldDrinks[i] = machine;
			drinks.glassPlaces[i] = glass;
		}
		LevelLabel("JuiceMahineUpgrade", drinks.coldDrinks[0]);
		LevelLabel("JuiceUpgrade", drinks.coldDrinks[2]);
		GameObject juiceGlass = drinks.glassPlaces[2];
		juiceGlass.Clips("Coin Bar");
		juiceGlass.Get<ItemDragFF>().enabled = false;
		juiceGlass.Get<Image>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		Shop(juiceShelf);

		// Fryer: 0 basket (child 0 the cooked look), 1 idle, 2 oil, 3 bubbles, 4 first-tap hint.
		GameObject fryer = Make("Fryer", kitchen, At(300f, -60f), typeof(FriesFF), typeof(TransitionScale));
		fryer.Picture("fryer");
		FriesFF fryerFF = fryer.Get<FriesFF>();
		fryerFF.ffGameManager = gm;
		fryerFF.fries = new[] { Asset<Sprite>("fries raw"), Asset<Sprite>("fries cooked") };
		fryerFF.itemPlaceSound = Sfx("fryer");
		fryerFF.cookedFries = Sfx("fries ready");
		fryerFF.itemPlaceSource = sounds;
		GameObject basket = Make("Fryer Basket", fryer);
		basket.Picture("fries raw").sprite = fryerFF.fries[0];
		Make("Fryer Cooked", basket).Picture("fries cooked").color = new Color(1f, 1f, 1f, 0f);
		Make("Fryer Idle", fryer).Picture("fryer idle");
		Make("Fryer Oil", fryer).Picture("fryer oil", false);
		Make("Fryer Bubbles", fryer).Hidden().Picture("bubbles");
		Make("Fryer Hint", fryer, At(0f, 60f)).Picture("hint tap");
		LevelLabel("FriesMachineUpgrade", fryer);
		gm.friesFF = fryerFF;

		// The cake, all but transparent until dragged.
		GameObject cake = Make("cake plate", kitchen, At(450f, -120f), typeof(CakeController), typeof(BoxCollider2D));
		cake.Picture("cake plate").color = new Color32(255, 255, 255, 1);
		Make("Cake", cake).Picture("cake").color = new Color32(255, 255, 255, 1);

		// Orders: 0 (0 timer, 1 cake icon), 1 burger slots, 2 hot-dog slots, 3 fries, 4 drink. "Open"
		// plays the arrival whose event shows the order, "Close" the leaving whose event reports it;
		// the customer then goes unless a new order came in meanwhile.
		GameObject orderRow = Make("Orders", kitchen);
		orderManager.orders = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			string name = "Order " + (i + 1);
			GameObject order = Make(name, orderRow, At(-450f + 300f * i, 200f), typeof(OrderFF), typeof(OrderTriggerFF), typeof(Animator), typeof(BoxCollider2D), typeof(MISC)).Hidden();
			order.tag = i.ToString();
			order.Picture("customer");
			OrderFF o = order.Get<OrderFF>();
			o.orderManagerFF = orderManager;
			o.requiredInfoTosendBackForCalculation = new int[3];
			o.characterAngrySprite = Enumerable.Range(0, 5).Select(n => Asset<Sprite>("customer " + n + " angry")).ToArray();
			o.orderAppearSound = Sfx("customer arrives");
			o.plateDisappear = Sfx("served");
			o.orderAppearSource = sounds;
			Animator animator = order.Get<Animator>();
			animator.BindBool("Open", Named(Clip(("showOrder", 0.5f)), "Customer In"));
			animator.BindBool("Close", Named(Clip(("orderTerminatedLoadOrderOrder", 1f), ("hidITeself", 1.05f)), "Customer Out"));
			GameObject top = Make(name + " Timer", order).Hidden();
			Make(name + " Time", top).Picture("order timer", false);
			Make(name + " Cake", top).Hidden().Picture("cake icon", false);
			foreach ((string part, int count) in new[] { ("Burger", 5), ("Hot Dog", 5), ("Fries", 1), ("Drink", 1) })
			{
				GameObject group = Make(name + " " + part, order).Hidden();
				for (int n = 1; n <= count; n++)
				{
					Make(name + " " + part + (count > 1 ? " " + n : " Item"), group, typeof(OrderDataFF)).Hidden().Picture("none", false);
				}
			}
			orderManager.orders[i] = order;
		}

		placedPlates.transform.SetParent(kitchen.transform, false);
		grillItems.transform.SetParent(kitchen.transform, false);
		dragged.transform.SetParent(kitchen.transform, false);
		plates.parentForPlateDrag = placedPlates;

		// HUD
		GameObject hud = Make("HUD", canvas);
		GameObject scoreObject = Make("Score", hud, At(-500f, 320f), typeof(ScoreFF));
		ScoreFF score = scoreObject.Get<ScoreFF>();
		score.uiManagerff = ui;
		score.scoreAnims = scoreObject.Clips("Coin Bar");
		score.addScoreSound = Sfx("score");
		score.addScoreSource = sounds;
		Make("Score Icon", scoreObject).Picture("score");
		Make("Score Text", scoreObject).Label("0");
		GameObject coinsObject = Make("Coins", hud, At(-250f, 320f), typeof(CoinsFF));
		CoinsFF coins = coinsObject.Get<CoinsFF>();
		coins.uiManagerFF = ui;
		coins.star = Asset<Sprite>("star");
		coins.addCoinsSound = Sfx("coins");
		coins.addCoinsSource = sounds;
		GameObject bar = Make("Coins Bar", coinsObject);
		bar.Picture("coin bar").fillAmount = 0f;
		Make("Coins Text", bar).Label("0");
		for (int s = 1; s <= 3; s++)
		{
			Make("Bar Star " + s, bar, At(-60f + 40f * s, 30f)).Picture("star empty");
		}
		Make("Coins Icon", coinsObject).Picture("coin").gameObject.Clips("Coin Bar");
		GameObject clockObject = Make("Clock", hud, At(50f, 320f), typeof(ClockFF));
		ClockFF clock = clockObject.Get<ClockFF>();
		clock.uiManagerFF = ui;
		clock.clockSound = Sfx("clock tick");
		clock.clockSource = sounds;
		Make("Clock Icon", clockObject).Picture("clock");
		Make("Clock Label", clockObject).Label("TIME");
		Make("Clock Minutes", clockObject).Label("0:");
		Make("Clock Seconds", clockObject).Label("00");
		GameObject customers = Make("Customers", hud, At(300f, 320f), typeof(CustomersCountFF));
		customers.Get<CustomersCountFF>().uiManagerff = ui;
		Make("Customer Icon", customers).Picture("c0");
		Make("Customers Label", customers).Label("CUSTOMERS");
		Make("Customers Served", customers).Label("0");
		Make("Customers Total", customers).Label("/0");
		ui.score = scoreObject;
		ui.coins = coinsObject;
		ui.timer = clockObject;
		ui.customerCount = customers;
		GameObject pauseButton = Make("Pause", hud, At(560f, 320f), typeof(PauseScriptFF));
		PauseScriptFF pause = pauseButton.Get<PauseScriptFF>();
		pauseButton.Picture("button pause");
		pauseButton.OnClick(pause.pauseButtonClicked);
		pause.uiManagerff = ui;
		pause.pausePopUpSound = Sfx("pause pop up");
		pause.pausePopDownSound = Sfx("pause pop down");
		pause.buttonClick = Sfx("button");
		pause.pauseSource = sounds;
		MakeButton("Stop Time", hud, At(560f, 220f), gm.dotimeStopOnGM);
		MakeButton("Add Minute", hud, At(560f, 140f), gm.dotimeIncreaseOnGM);
		MakeButton("Auto Trash", hud, At(560f, 60f), gm.doAutoTrashOnGM);
		GameObject adButton = MakeButton("Ad Button", hud, At(-560f, 200f), ui.clickOnAdButton);
		gm.adButton = adButton.Clips("Ad Button Shake");
		unlocks.unlockEverythingButton = MakeButton("Unlock Everything", hud, At(-560f, 120f), unlocks.clickedOnPurchaseEverything);
		unlocks.unlockEverythingButton.OnClick(() => InAppPurchases.Instance.PurchaseProduct("unlock.everything", unlocks.PurchaseCanceled));
		unlocks.purchasedSprite = new[] { Asset<Sprite>("unlock everything"), Asset<Sprite>("everything unlocked") };
		// Coins flying to the bar, one per order; each coin's clip is named as the coin.
		coinAnimations.coins = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject coin = Make("Coin " + (i + 1), hud, At(-450f + 300f * i, 200f), typeof(CoinsAnimationScriptFF), typeof(MISC)).Hidden();
			coin.Picture("coin");
			coin.Get<CoinsAnimationScriptFF>().coinsBar = coinsObject;
			coin.Event(coin.name, ("runCoinsBarAnimation", 0.5f), ("hidITeself", 1f));
			coinAnimations.coins[i] = coin;
		}

		// Tutorial hand between the first plate and the burger bun.
		GameObject tutorial = Make("Tutorial", canvas, typeof(TotrialFF));
		TotrialFF totorial = tutorial.Get<TotrialFF>();
		totorial.hand = Make("Tutorial Hand", tutorial).Hidden();
		totorial.hand.Picture("hand 1");
		totorial.platePosition = named["Burger Slot 1"];
		totorial.burgerPosition = burgerBun;
		totorial.dumy = timer;
		gm.totorialFF = totorial;

		// The guide: child 0 the arrow with one TransitionMove a step (plate, bun, hot-dog bun, sausage, patty).
		GameObject guide = Make("Guide", canvas, typeof(GuideController)).Hidden();
		GameObject arrow = Make("Guide Arrow", guide, At(-560f, -170f), Enumerable.Repeat(typeof(TransitionMove), 5).ToArray());
		arrow.Picture("guide arrow");
		Vector3[] steps = { At(-420f, -170f), At(-300f, -170f), At(-560f, 200f), At(-560f, 80f), At(300f, 20f) };
		TransitionMove[] moves = arrow.GetComponents<TransitionMove>();
		for (int i = 0; i < 5; i++)
		{
			moves[i].startPosition = i == 0 ? arrow.transform.localPosition : steps[i - 1];
			moves[i].endPosition = steps[i];
		}
		GuideController guideController = guide.Get<GuideController>();
		Make("Guide Girl", guide, At(-450f, 0f)).Picture("guide girl");
		guideController.doText = Make("Guide Text", guide, At(-450f, 120f)).Label("Click on plate twice.");
		guideController.hand = Make("Guide Hand", guide, At(-560f, -200f));
		guideController.hand.Picture("hand 1");
		guideController.friesHand = Make("Guide Fries Hand", guide, At(300f, -20f)).Hidden();
		guideController.friesHand.Picture("hand 1");

		// Level selection (LevelManagerFF shows and hides its own object) and the loading doors.
		GameObject selection = Make("Level Selection", canvas, typeof(LevelManagerFF));
		selection.Picture("level selection");
		LevelManagerFF levelManager = selection.Get<LevelManagerFF>();
		levelManager.ffGameManager = gm;
		levelManager.buttonSound = Sfx("button");
		levelManager.buttonSource = sounds;
		levelManager.guide = guide;
		gm.levelManagerFF = levelManager;
		GameObject loading = Make("Loading Screen", canvas);
		foreach ((string door, float closed, float open) in new[] { ("Loading Left", -320f, -1000f), ("Loading Right", 320f, 1000f) })
		{
			TransitionMove move = Make(door, loading, At(closed, 0f), typeof(TransitionMove)).Get<TransitionMove>();
			move.gameObject.Picture("loading door");
			move.startPosition = At(open, 0f);
			move.endPosition = At(closed, 0f);
		}
		GameObject levelGrid = Make("Levels", selection);
		levelManager.levels = new GameObject[50];
		for (int i = 0; i < 50; i++)
		{
			string name = "Level " + (i + 1);
			GameObject button = Make(name, levelGrid, At(-450f + 100f * (i % 10), 250f - 110f * (i / 10)), typeof(LevelFF));
			button.tag = i.ToString();
			button.Picture("level locked");
			LevelFF level = button.Get<LevelFF>();
			level.levelManagerFF = levelManager;
			level.complete = Asset<Sprite>("level open");
			// Level 1 is short: one customer in two minutes. Later levels bring more customers
			// than four counters serve at once, so the clock can run out.
			level.totalCustomers = i == 0 ? 1 : Math.Min(4 + i, 20);
			level.timeOfLevel = 2 + i / 5;
			level.minimumEarning = 10 * level.totalCustomers;
			level.loadingScreen = loading;
			level.levelSelectSound = Sfx("level select");
			level.levelSelectSource = sounds;
			level.itemsForUnlock = shop.Where(s => s.level == i).Select(s => named[s.name]).ToArray();
			button.OnClick(level.clickOnSelectLevelButton);
			button.Get<Button>().enabled = false;
			Make(name + " Frame", button).Picture("level frame");
			Make(name + " Number", button).Label((i + 1).ToString());
			for (int s = 1; s <= 3; s++)
			{
				Make(name + " Star " + s, button, At(-40f + 20f * s, -40f)).Picture("star", false);
			}
			levelManager.levels[i] = button;
		}
		MakeButton("Home", selection, At(-560f, 320f), levelManager.clickOnHomeButton);
		MakeButton("Upgrades", selection, At(560f, 320f), ui.OpenUpgradeMenu);

		// Target screen: its coins row shows the minimum earning.
		levelManager.targetScreen = TargetScreen(canvas, "Earning", "Value", levelManager.clickOnPlayButton);

		// Shop pop-up: 0 text, 1 OK, 2 Not Now; the pop-up's end freezes the clock, the pop-down's
		// end hides the overlay.
		GameObject purchase = PopUp("Purchase Overlay", "Purchase Dialogue", canvas, typeof(MISC));
		purchase.Picture("dialogue");
		purchase.Event("Purchase Pop up shop", ("pauseGame", 0.5f));
		purchase.Event("Purchase Pop down shop", ("doOffBlackImageOfPurchaseDialogue", 0.5f));
		Make("Purchase Text", purchase).Label("");
		MakeButton("OK", purchase, At(-100f, -100f), unlocks.clockOnOk);
		MakeButton("Not Now", purchase, At(100f, -100f), unlocks.clickOnNotNow);
		unlocks.purchaseDialogue = purchase;
		unlocks.unlockThings = shop.Select(s => named[s.name]).ToArray();

		// Pause pop-up under its overlay.
		GameObject pauseDialogue = PopUp("Pause Overlay", "Pause Dialogue", canvas);
		pauseDialogue.Picture("dialogue");
		pauseDialogue.Clips("Pause Dialogue pop up", "Pause Dialogue pop down");
		MakeButton("Resume", pauseDialogue, At(0f, 60f), pause.resumeButtonClicked);
		MakeButton("Pause Home", pauseDialogue, At(-100f, -60f), pause.homeButtonClicked);
		MakeButton("Pause Restart", pauseDialogue, At(100f, -60f), pause.reStartButtonClicked);
		pause.pauseDialogue = pauseDialogue;

		// Level end: 0-2 stars, 3 -> 1 coins, 4 -> 1 (0 served, 1 total) and 2 -> 0 score; each
		// dialogue under its own overlay, its pop-up clip's events fill it in.
		GameObject rateUsPopUp = Make("Rate Us Pop Up", canvas).Hidden();
		GameObject rateOverlay = Make("Rate Us Overlay", canvas).Hidden();
		GameObject rateUs = Make("Rate Us Dialogue", rateOverlay);
		rateUs.Picture("dialogue");
		rateUs.Clips("Rate US Down Animation");
		GameOverFF GameOver(string prefix, string title, string clip)
		{
			GameObject dialogue = PopUp(prefix + " Overlay", title, canvas, typeof(GameOverFF));
			dialogue.Picture("dialogue");
			dialogue.Event(clip, ("setStars", 0.5f), ("showCustomers", 0.6f), ("countCoins", 0.8f), ("countScore", 1f));
			for (int s = 1; s <= 3; s++)
			{
				Make(prefix + " Star " + s, dialogue).Picture("star empty");
			}
			GameObject coinsRow = Make(prefix + " Coins", dialogue);
			Make(prefix + " Coins Icon", coinsRow).Picture("coin");
			Make(prefix + " Coins Text", coinsRow).Label("0");
			GameObject stats = Make(prefix + " Stats", dialogue);
			Make(prefix + " Stats Title", stats).Label("CUSTOMERS / SCORE");
			GameObject served = Make(prefix + " Customers", stats);
			Make(prefix + " Served", served).Label("0");
			Make(prefix + " Total", served).Label("/0");
			Make(prefix + " Score Text", Make(prefix + " Score", stats)).Label("0");
			GameOverFF over = dialogue.Get<GameOverFF>();
			over.ffGameManager = gm;
			over.tip = Make(prefix + " Tip", dialogue).Label("0");
			over.totalEarning = Make(prefix + " Earning", dialogue).Label("0");
			over.stars = new[] { Asset<Sprite>("star empty"), Asset<Sprite>("star") };
			over.counting = Sfx("coin count");
			over.buttonSound = Sfx("button");
			over.levelCompleteSound = Sfx("level complete");
			over.levelFailSound = Sfx("level fail");
			over.sourceToPlaySound = sounds;
			over.rateUsDialogue = rateUs;
			over.rateUsPopUp = rateUsPopUp;
			MakeButton(prefix + " Restart", dialogue, At(-120f, -200f), over.reStartGame);
			MakeButton(prefix + " Home", dialogue, At(0f, -200f), over.clickOnHomeButton);
			return over;
		}
		GameOverFF complete = GameOver("Complete", "Level Complete", "Level Complete pop up");
		MakeButton("Complete Video", complete.gameObject, At(120f, -200f), complete.WatchVideoToEarnFiftyCoins);
		GameOverFF fail = GameOver("Fail", "Level Fail", "Level Fail pop up");
		levelManager.levelDialogues = new[] { complete.gameObject, fail.gameObject };
		MakeButton("Rate Yes", rateUsPopUp, At(-80f, 0f), complete.YesRateUs);
		MakeButton("Rate No", rateUsPopUp, At(80f, 0f), complete.NoRateUs);
		MakeButton("Like", rateUs, At(-100f, 0f), complete.clickOnLikeButton);
		MakeButton("Dont Like", rateUs, At(0f, 0f), complete.clickOnDontLikeButton);
		MakeButton("Rate Not Now", rateUs, At(100f, 0f), complete.clickOnNotNow);

		// Upgrade store, shown by UiManagerFF.OpenUpgradeMenu: tabs, one row an item (price, button,
		// three dots), the video, the coin shop and the "not enough coins" pop-up.
		GameObject store = Make("Upgrade Store", canvas, typeof(UpGradeManager)).Hidden();
		store.Picture("store");
		UpGradeManager up = store.Get<UpGradeManager>();
		ui.upgradeMenu = store;
		up.greenDotSprite = Asset<Sprite>("dot green");
		MakeButton("Equipment", store, At(-200f, 250f), () => up.MenuClick("E"));
		MakeButton("Ingredients", store, At(200f, 250f), () => up.MenuClick("I"));
		up.equipmentMenu = Make("Equipment Menu", store);
		up.ingredientMenu = Make("Ingredient Menu", store).Hidden();
		List<string> keys = new List<string>();
		foreach (bool isEquipment in new[] { true, false })
		{
			var rows = isEquipment ? equipment : ingredients;
			for (int r = 0; r < rows.Length; r++)
			{
				(string title, string arg, int[] prices, string key) = rows[r];
				GameObject row = Make(title + " Upgrade", isEquipment ? up.equipmentMenu : up.ingredientMenu, At(0f, 150f - 100f * r));
				Text price = Make(title + " Price", row).Label(prices[0].ToString());
				GameObject button = MakeButton("Upgrade " + title, row, At(200f, 0f), isEquipment ? (UnityAction)(() => up.EquipmentUpgradeItems(arg)) : () => up.IngredientUpgradeItems(arg));
				Image[] dots = Enumerable.Range(1, 3).Select(d => Make(title + " Dot " + d, row, At(-200f + 30f * d, 0f)).Picture("dot grey")).ToArray();
				string field = title.Replace(" ", "");
				(Text text, int[] list, GameObject go, Image[] dotList) = (price, prices, button, dots);
				switch (field)
				{
					case "Grill": up.grillPrice = text; up.grillUpdatePrices = list; up.grillUpgradeButton = go; up.grillUpgradeDOts = dotList; break;
					case "JuiceMachine": up.juiceMachinePRice = text; up.juiceMachineUpdatePrices = list; up.juiceMachineUpgradeButton = go; up.juiceMachineUpgradeDots = dotList; break;
					case "Plate": up.platePrice = text; up.platePrices = list; up.plateUpgradeButton = go; up.plateUpgradeDots = dotList; break;
					case "FriesMachine": up.friesMachinePrice = text; up.friesMachinePrices = list; up.friesUpgradeButton = go; up.friesMachineUpgradeDots = dotList; break;
					case "Burger": up.burgerPrice = text; up.burgerUpdatePrices = list; up.burgerUpgradeButton = go; up.burgerUpgradeDots = dotList; break;
					case "HotDog": up.hotDogPrice = text; up.hotDogUpdatePrices = list; up.hotDogUpgradeButton = go; up.hotDogUpgradeDots = dotList; break;
					case "Juice": up.juicePrice = text; up.juiceUpdatePrices = list; up.juiceUpgradeButton = go; up.juiceUpgradeDots = dotList; break;
					case "Fries": up.friesPrice = text; up.firesUpdatePrices = list; up.firesUpgradeButton = go; up.friesUpgradeDots = dotList; break;
				}
				if (key != null)
				{
					keys.Add(key);
				}
			}
		}
		MakeButton("Store Video", store, At(-200f, -280f), up.WatchVideoToEarnFiftyCoins);
		MakeButton("More Coins", store, At(0f, -280f), up.ShowInAppPopUp);
		MakeButton("Close Store", store, At(560f, 300f), up.CloseUpgradeMenun);
		up.enoughCoins = Make("Enough Coins", store);
		Make("Enough Coins Text", up.enoughCoins).Label("Not enough coins!");
		MakeButton("Enough Coins OK", up.enoughCoins, At(0f, -60f), up.OkButton);
		up.inaapPopup = Make("Coins Shop", store).Hidden();
		MakeButton("Buy 1000 Coins", up.inaapPopup, At(0f, 60f), up.PurchaseThousandCoins);
		MakeButton("Remove Ads", up.inaapPopup, At(0f, 0f), up.PurchaseRemoveAd);
		MakeButton("Restore", up.inaapPopup, At(0f, -60f), up.Restore);
		MakeButton("Close Coins Shop", up.inaapPopup, At(150f, 100f), up.CloseInAppPopUp);

		// LockManager: the upgrade grills, and the level labels in the store's order.
		lockManager.upgradeGrills = upgradeGrills.Select(g => named[g]).ToArray();
		lockManager.upgradeKeys = keys.ToArray();
		lockManager.upgradeLevelTexts = keys.Select(k => levelTexts[k]).ToArray();
	}
}
