// Stand-in for the ad and cross-promotion service's plug-in: it shows no ads and opens nothing,
// and logs what it was asked.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public const int MENU_page = 1;
    public static gameConfigs mee;

    void Awake()
    {
        mee = this;
    }

    public void runActions(int page) => Debug.Log("gameConfigs.runActions page " + page);
}

public class GameConfigs2015
{
    public static void moreGames() => Debug.Log("GameConfigs2015.moreGames");
}
