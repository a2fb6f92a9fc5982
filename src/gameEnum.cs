// The PlayerPrefs keys of the saved progress.
public class gameEnum
{
    public const string GunNumber1 = "GunNumber1", GunNumber2 = "GunNumber2", GunNumber3 = "GunNumber3",
        GunNumber4 = "GunNumber4", GunNumber5 = "GunNumber5", LevelsUnlocked = "LevelsUnlocked", totmoney = "totmoney";
}
