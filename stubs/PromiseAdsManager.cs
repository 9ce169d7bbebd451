// Stand-in for the ads manager: shows no ad, and prints what the game asks of it.
using UnityEngine;

public enum GameState { MENU }

public class PromiseAdsManager
{
    public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

    public void ShowAd(GameState state) { Debug.Log("ads: show the " + state + " ad"); }

    public void ShowMoreGamesNew() { Debug.Log("ads: show more games"); }
}
