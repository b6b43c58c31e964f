using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts that every game scene holds, as its scene file would: the start menu with the best score, the
/// game panel (firstAnimator, starting disabled) with the score, bar and three lives, the how-to-play,
/// pause and game-over dialogs (the last carrying videoAds and its prompt, final panel, no-internet and
/// please-wait dialogs), HomePage with its AudioSource and cover, and the controller's object with its
/// AudioSource and clips. Each game's scene puts its own parts in game and wires its controller.
/// </summary>
public class GameUi
{
    public GameObject canvas, controller, game, cover, howToPlay, pause, gameOver;
    public Animator firstAnimator;
    public Text highscore, score, goHighscore, goScore;
    public Image bar;
    public GameObject[] lives;
    public AudioClip levelCompleted = Build.Clip("level completed"), levelUncompleted = Build.Clip("level uncompleted");
    public AudioClip right = Build.Clip("right"), wrong = Build.Clip("wrong");

    public static GameUi Create(string title, string rules)
    {
        GameUi ui = new GameUi();
        ui.canvas = Build.Node(title, null);
        GameObject menu = Build.Node("Menu", ui.canvas);
        Build.Text("Title", menu, title);
        ui.highscore = Build.Text("Best", menu, "");
        Build.Text("Play", menu, "Play");

        ui.game = Build.Node("Game", ui.canvas);
        ui.firstAnimator = Build.Animator(ui.game, "game in", false);
        ui.score = Build.Text("Score", ui.game, "0");
        Build.Animator(ui.score.gameObject);
        ui.bar = Build.Image("Bar", ui.game);
        ui.lives = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.lives[i] = Build.Image("Life" + (i + 1), ui.game, Build.Sprite("heart")).gameObject;
            Build.Animator(ui.lives[i], "life lost", false);
        }

        ui.howToPlay = Build.Dialog("HowToPlay", ui.canvas, "How to play");
        Build.Text("Rules", ui.howToPlay, rules);
        ui.pause = Build.Dialog("Pause", ui.canvas, "Paused");

        ui.gameOver = Build.Dialog("GameOverDialog", ui.canvas);
        videoAds ads = ui.gameOver.AddComponent<videoAds>();
        ads.watchvideo = Build.Dialog("WatchVideo", ui.gameOver, "Continue? Watch a video");
        ads.bar = Build.Image("Countdown", ads.watchvideo);
        ads.GameOver = Build.Dialog("GameOver", ui.gameOver, "Game over");
        ui.goHighscore = Build.Text("Best", ads.GameOver, "");
        ui.goScore = Build.Text("Yours", ads.GameOver, "");
        ads.No_internetDilog = Build.Dialog("NoInternet", ui.gameOver, "No internet connection");
        ads.LoadingDilog = Build.Dialog("PleaseWait", ui.gameOver);
        ads.LoadingText = Build.Text("Loading", ads.LoadingDilog, "Please Wait");

        ui.cover = Build.Node("Cover", ui.canvas, active: false);
        Build.Image("Loading", ui.cover, Build.Sprite("cover"));
        GameObject home = Build.Node("HomePage", ui.canvas);
        home.AddComponent<AudioSource>();
        HomePage homePage = home.AddComponent<HomePage>();
        homePage.HomeCover = ui.cover;
        homePage.clickSound = Build.Clip("click");

        ui.controller = Build.Node("Controller", ui.game);
        ui.controller.AddComponent<AudioSource>();
        return ui;
    }

    /// <summary>Adds the game's controller and sets each of its fields that names a shared part, as the
    /// scene file sets serialized fields by name. A game that takes no lives shows none.</summary>
    public T Controller<T>() where T : MonoBehaviour, new()
    {
        Dictionary<string, object> parts = new Dictionary<string, object>
        {
            { "HighscoreText", highscore }, { "firstAnimator", firstAnimator }, { "Score", score }, { "scoreText", score },
            { "live", lives }, { "bar", bar }, { "GameOver_Dilogbox", gameOver }, { "Gameover_DilogBox", gameOver },
            { "pause_DilogBox", pause }, { "HowToPlay", howToPlay }, { "GO_HS", goHighscore }, { "GO_S", goScore },
            { "Level_Comleted", levelCompleted }, { "Level_Uncompleted", levelUncompleted },
            { "Right_Selection", right }, { "Wrong_Selection", wrong }
        };
        T game = controller.AddComponent<T>();
        object part;
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (parts.TryGetValue(field.Name, out part))
                field.SetValue(game, part);
        if (typeof(T).GetField("live") == null)
            foreach (GameObject life in lives)
                life.SetActive(false);
        return game;
    }
}
