// The game's scene, built in code as Unity would load it: the camera, the canvas with its three views, and the
// inactive Game object with its serialised fields set, then activated.
using System.Reflection;
using UnityEngine;

public static class Scene
{
    public static Game Load()
    {
        Engine.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
        foreach (string view in new[] { "GameView", "FreeView", "BannerView" })
        {
            new GameObject(view).AddComponent<RectTransform>().SetParent(canvas.transform, false);
        }

        GameObject gameObject = new GameObject("Game");
        gameObject.SetActive(false);
        gameObject.AddComponent<GoogleMobileAdsScript>();
        Game game = gameObject.AddComponent<Game>();
        game.buttonSound = Clip("button");
        game.stopSound = Clip("stop");
        game.winSound = Clip("win");
        game.loseSound = Clip("lose");
        game.creditSound = Clip("credit");
        game.reelSound = new[] { Clip("reel_0"), Clip("reel_1"), Clip("reel_2"), Clip("reel_3") };
        Set(game, "androidGameId", "YOUR_ANDROID_GAME_ID");
        Set(game, "iosGameId", "YOUR_IOS_GAME_ID");
        Set(game, "enableTestMode", true);
        gameObject.SetActive(true);
        return game;
    }

    private static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    private static void Set(Game game, string field, object value)
    {
        typeof(Game).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, value);
    }
}
