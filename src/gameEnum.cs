// The PlayerPrefs keys that the menu uses.
public class gameEnum
{
    /// <summary>
    /// Each constant's string is its own name, so the keys saved in the prefs file read the same as
    /// these identifiers.
    /// </summary>
    public const string TotalCoins = "TotalCoins";
    public const string car0 = "car0", car1 = "car1", car2 = "car2", car3 = "car3", car4 = "car4",
        car5 = "car5", car6 = "car6", car7 = "car7", car8 = "car8";
    public const string miniPack = "miniPack", boosterPack = "boosterPack", proPack = "proPack", superPack = "superPack";
    public const string likedFree = "likedFree", SharedFree = "SharedFree", DownloadedFree = "DownloadedFree";
}
