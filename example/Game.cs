// The host's part, that Unity's scenes and build settings play in the game: the build list, with
// the objects of each scene and their public fields, and a player that reads one frame a line of
// standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The build list. An entry's position is its build index, which the tests and SceneManager
    /// use: 0 Intro, 1 to 6 the six levels, 7 MainMenu, 8 HowTo, 9 GameOverScene and 10
    /// WinrarScene. Every entry goes through Scene, so each scene also gets a GameManager.
    /// </summary>
    public static (string name, Action make)[] Scenes =
    {
        Scene("Intro", Intro),
        Scene("Level1", Level), Scene("Level2", Level), Scene("Level3", Level),
        Scene("Level4", Level), Scene("Level5", Level), Scene("Level6", Level),
        Scene("MainMenu", MainMenu),
        Scene("HowTo", () => new GameObject("HowTo").AddComponent<HowToSceneOne>()),
        Scene("GameOverScene", () => Markers(new GameObject("GameOver")).AddComponent<GameOverRetry>()),
        Scene("WinrarScene", Winrar),
    };

    static void Main()
    {
        Player.Build = Scenes;
        Player.Load(0);
        // The loop stops when Application.Quit has set Player.quit or when input ends. A line
        // whose first word holds a dot is a message, and the other lines are the keys held for one
        // frame. For example, "ChapaA.OnTriggerEnter Koi" sends OnTriggerEnter to ChapaA with
        // Koi's Collider and then runs a frame with no keys. "a space" runs a frame with both keys
        // held.
        for (string line; !Player.quit && (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && words[0].Contains('.'))
            {
                var message = words[0].Split('.');
                // ElementAtOrDefault gives null when the message line has no argument word.
                Player.Send(message[0], message[1], words.ElementAtOrDefault(1));
                Player.Frame();
            }
            else
                Player.Frame(words);
        }
    }

    /// <summary>
    /// Wraps a scene's builder so that the GameManager object is made first, ahead of the scene's
    /// own objects.
    /// </summary>
    static (string, Action) Scene(string name, Action make) => (name, () =>
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        make();
    });

    static void Intro()
    {
        var intro = new GameObject("Intro");
        intro.AddComponent<AnyKeyMainMenu>();
        var blink = intro.AddComponent<BlinkingGameObject>();
        blink._GameTitleObject = new GameObject("Logo");
        blink.BlinkTime = 1;
        var koi = new GameObject("Koi");
        koi.AddComponent<SpriteRenderer>();
        koi.AddComponent<BlinkingSpriteRenderer>().BlinkTime = 1;
    }

    /// <summary>
    /// The same builder serves all six levels, so a level's objects can only tell which level they
    /// are in from the active build index.
    /// </summary>
    static void Level()
    {
        var koi = new GameObject("Koi");
        koi.AddComponent<Collider>();
        // Both video objects start inactive, so their scripts wake only when something calls
        // SetActive(true) on them.
        var videoKoi = new GameObject("VideoKoi") { activeSelf = false };
        var videoDeath = new GameObject("VideoDeath") { activeSelf = false };
        var chapaA = new GameObject("ChapaA");
        var chapaB = new GameObject("ChapaB");
        // The pairs (A, B) and (B, A) give each chapa the same koi and videos, with the other
        // chapa as its _OtraChapa.
        foreach (var (chapa, otra) in new[] { (chapaA, chapaB), (chapaB, chapaA) })
        {
            chapa.AddComponent<MeshRenderer>();
            chapa.AddComponent<Collider>();
            chapa.AddComponent<RotatingObject>();
            var manager = chapa.AddComponent<KoinoboriColliderManager>();
            manager.VideoPlayerKoi = videoKoi;
            manager.VideoPlayerDeath = videoDeath;
            manager.KoiPlayer = koi;
            manager.TimeToStop = 3;
            manager._OtraChapa = otra;
        }
        var portal = new GameObject("Portal");
        portal.AddComponent<Collider>();
        portal.AddComponent<DeathPortalController>();
    }

    static void MainMenu()
    {
        new GameObject("Menu").AddComponent<MainMenuToHowTo>();
        var prompt = new GameObject("Prompt");
        prompt.AddComponent<Text>().text = "Pulsa cualquier tecla";
        prompt.AddComponent<Blinkingtext>().BlinkTime = 1;
    }

    static void Winrar()
    {
        Markers(new GameObject("Winrar")).AddComponent<ChangingSceneAnyButton>();
        var white = new GameObject("LabelWhite").AddComponent<Text>();
        // LabelWhite gets no text here; ChangingTextFinale receives it as textComponentWhite.
        var label = new GameObject("Label");
        label.AddComponent<Text>().text = "Has ganado";
        var finale = label.AddComponent<ChangingTextFinale>();
        finale.textComponentWhite = white;
        finale.BlinkTime = 1;
    }

    /// <summary>
    /// Makes six inactive markers, K1 to K6, and hands them in that order to the HighScoreManager
    /// fields. It returns the same screen object so that the caller can add its own script to it.
    /// The game-over and win screens both use it.
    /// </summary>
    static GameObject Markers(GameObject screen)
    {
        var k = Enumerable.Range(1, 6).Select(i => new GameObject("K" + i) { activeSelf = false }).ToArray();
        var high = screen.AddComponent<HighScoreManager>();
        high.KononoboriOne = k[0];
        high.KononoboriTwo = k[1];
        high.KononoboriThree = k[2];
        high.KononoboriFour = k[3];
        high.KononoboriFive = k[4];
        high.KononoboriSix = k[5];
        return screen;
    }
}
