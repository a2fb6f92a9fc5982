// The game's in-app products. The first one removes the ads.
public class MTSInApps
{
    public static MTSInApps Instance = new MTSInApps();
    public string[] allSkus = { "noads" };
}
