/// <summary>
/// Saved-preference keys, flag values, prices and times shared by the fast-food kitchen and the
/// steakhouse scripts. Every key is a distinct string; the times are whole seconds because the
/// cooking and filling loops end only when they count down to exactly 0.
/// </summary>
public static class Constants {

	// Settings
	public const string soundSource = "SoundSource";
	public const string musicSource = "MusicSource";
	public const string purchaseEverything = "PurchaseEverything";

	// Progress, coins and score
	public const string currentLevel = "CurrentLevel";
	public const string currentLevelFF = "CurrentLevelFF";
	public const string totalCoins = "TotalCoins";
	public const string totalCoinsFF = "TotalCoinsFF";
	public const string highScore = "HighScore";
	public const string highScoreFF = "HighScoreFF";

	// Fast-food kitchen first-time hints
	public const string tappedOnPlate = "TappedOnPlate";
	public const string tappedOnBurger = "TappedOnBurger";
	public const string tappedOnHotDog = "TappedOnHotDog";
	public const string tappedOnPatty = "TappedOnPatty";
	public const string tappedOnSausage = "TappedOnSausage";
	public const string tappedOnFryer = "TappedOnFryer";
	public const string pattyCookedDropOnPlate = "PattyCookedDropOnPlate";
	public const string DragFriesOnOrder = "DragFriesOnOrder";

	// Steakhouse tutorial steps
	public const string platePlaceTotrial = "PlatePlaceTotrial";
	public const string steakTotrial = "SteakTotrial";
	public const string vegiTotrial = "VegiTotrial";
	public const string steakCookTotrial = "SteakCookTotrial";
	public const string vegiCookTotrial = "VegiCookTotrial";
	public const string steakBurnTotrial = "SteakBurnTotrial";
	public const string vegiBurnTotrial = "VegiBurnTotrial";
	public const string riceFillTotrial = "RiceFillTotrial";
	public const string tapOnEspetadaTotrial = "TapOnEspetadaTotrial";

	// Flag values
	public const int trueValue = 1;
	public const int falseValue = 0;
	public const bool trueBoolValue = true;
	public const bool falseBoolValue = false;

	// Prices in coins
	public const int price40 = 40;
	public const int price50 = 50;
	public const int price60 = 60;
	public const int price100 = 100;
	public const int priceOfVegiStove = 200;
	public const int priceOfMeatStove = 300;
	public const int trashedCoins = 10;

	// Times in whole seconds
	public const int glassFillingTime = 4;
	public const int cookingfTimeOfFries = 5;
	public const int cookingfTimeOfSteak = 6;
	public const int pickTimeOfSteak = 8;
}
