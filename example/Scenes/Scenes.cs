using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The build list: each build index and the scene it builds. 0 is the splash and 1 is Home; the games
/// follow in the order of the home list.
/// </summary>
public static partial class Scenes
{
    public static readonly string[] Games =
    {
        "Colour", "Operator", "Answer", "Statement", "Scrambled", "DoNotTouch", "Aquarium",
        "FindChar", "ColourOrder", "NumberOrder", "Cards", "MemoryMatch", "BrainShift", "BallSpeed"
    };

    public static void Register()
    {
        Engine.AddScene(0, "SpleshScreen", Splash);
        Engine.AddScene(1, "Home", Home);
        System.Action[] games =
        {
            Colour, Operator, Answer, Statement, Scrambled, DoNotTouch, Aquarium,
            FindChar, ColourOrder, NumberOrder, Cards, MemoryMatch, BrainShift, BallSpeed
        };
        for (int i = 0; i < games.Length; i++)
            Engine.AddScene(i + 2, Games[i], games[i]);
    }

    /// <summary>Build 0: the splash with HomePage, and the ads object that lives on.</summary>
    static void Splash()
    {
        GameObject canvas = Build.Node("Splash", null);
        Build.Text("Title", canvas, "Brain games");
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<HomePage>().clickSound = Build.Clip("click");
        Build.Node("Ads", null).AddComponent<GoogleMobileAdsDemoScript>();
    }

    /// <summary>Build 1: the menu with its sound button, carousel, game list, settings and exit dialogs.</summary>
    static void Home()
    {
        // A screen-space canvas stands with its centre at the middle of a 720 x 1280 screen.
        GameObject canvas = Build.Node("Home", null, 360, 640);
        GameObject prefabs = Build.Node("Prefabs", canvas, active: false);
        Build.Text("Title", canvas, "Brain games");

        GameObject carousel = Build.Node("Carousel", canvas, 0, 300, 800, 400);
        ScrollRect scrollRect = carousel.AddComponent<ScrollRect>();
        GameObject panels = Build.Node("Panels", carousel);
        ScrollViewScript scrollView = panels.AddComponent<ScrollViewScript>();
        scrollView.scrollRect = scrollRect;
        scrollRect.content = (RectTransform)panels.transform;
        EventTrigger drag = carousel.AddComponent<EventTrigger>();
        foreach (EventTriggerType type in new[] { EventTriggerType.BeginDrag, EventTriggerType.EndDrag })
        {
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
            entry.callback.AddListener(data => scrollView.Scrolling(entry.eventID == EventTriggerType.BeginDrag));
            drag.triggers.Add(entry);
        }
        scrollView.instancePanPrefab = new GameObject[3];
        string[] panelTitles = { "Daily brain workout", "Train your memory", "Beat your best" };
        for (int i = 0; i < 3; i++)
        {
            scrollView.instancePanPrefab[i] = Build.Node("Panel" + i, panels, 0, 0, 600, 300);
            Build.Text("Caption", scrollView.instancePanPrefab[i], panelTitles[i]);
        }
        scrollView.dotprefab = Build.Image("Dot", prefabs, null, 0, 0, 20, 20).gameObject;
        scrollView.dotprefab.GetComponent<Image>().color = new Color(1, 0.5f, 0);
        scrollView.panOffset = 300;
        scrollView.snapSpeed = 10;
        scrollView.scalOffset = 1;
        scrollView.scalSpeed = 1;
        scrollView.yPosiOfDots = -180;
        scrollView.gapeBWdots = 40;

        GameObject list = Build.Node("List", canvas, 0, -200, 800, 600);
        GameObject up = Build.Node("Up", list, 0, 300);
        GameObject middle = Build.Node("Middle", list, 0, 0);
        GameObject content = Build.Node("Content", list);
        for (int i = 0; i < Games.Length; i++)
            Build.Text("Game" + (i + 2), content, (i + 2) + " " + Games[i], 0, -100 * i);
        scrollStop clamp = content.AddComponent<scrollStop>();
        clamp.rectTrans = (RectTransform)content.transform;
        clamp.up = (RectTransform)up.transform;
        clamp.middle = (RectTransform)middle.transform;
        clamp.startXpos = 0;
        clamp.endXPos = 1200;
        ScrollRect listScroll = list.AddComponent<ScrollRect>();
        listScroll.content = clamp.rectTrans;
        listScroll.onValueChanged.AddListener(position => clamp.scrollStopKaro());

        GameObject sound = Build.Image("Sound", canvas, null, 300, 500).gameObject;
        Text soundText = Build.Text("Label", sound, "");
        GameObject settings = Build.Dialog("Settings", canvas, "Settings");
        Build.Text("Share", settings, "Share with friends");
        GameObject exit = Build.Dialog("ExitDialog", canvas, "Leaving? Rate us first");
        ExitDiloge rating = exit.AddComponent<ExitDiloge>();
        string[] feelings = { "Awful", "Bad", "Okay", "Good", "Great" };
        rating.Buttons = new GameObject[5];
        rating.Emogi = new Sprite[5];
        rating.EmogiName = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            rating.Emogi[i] = Build.Sprite("emoji " + feelings[i]);
            rating.Buttons[i] = Build.Image("Emoji" + i, exit, rating.Emogi[i], -200 + 100 * i, 0).gameObject;
            rating.EmogiName[i] = Build.Text("Name" + i, exit, feelings[i], -200 + 100 * i, -60);
            rating.EmogiName[i].color = new Color(0.26f, 0.26f, 0.26f);
        }
        rating.ReviwImage = Build.Image("Highlight", exit, null, 0, 0).gameObject;
        rating.ReviwImage.SetActive(false);
        rating.ThanksImage = Build.Node("Thanks", exit, active: false);
        Build.Text("Message", rating.ThanksImage, "Thanks for rating!");
        Build.Text("Choices", exit, "No: quit   Yes: more games");

        GameObject intro = Build.Node("Intro", canvas);
        Build.Animator(intro, "home intro", false);
        intro.AddComponent<homepageAnim>();

        GameObject cover = Build.Node("Cover", canvas);
        Build.Image("Loading", cover, Build.Sprite("cover"));
        GameObject menu = Build.Node("Menu", canvas);
        onClickPanal panal = menu.AddComponent<onClickPanal>();
        panal.setting_DilogBox = settings;
        panal.ExitGame_DilogBox = exit;
        panal.SoundOnSprite = Build.Sprite("sound on");
        panal.SoundOffSprite = Build.Sprite("sound off");
        panal.soundimage = sound.GetComponent<Image>();
        panal.soundtext = soundText;
        panal.contant = (RectTransform)content.transform;
        panal.cover = cover;

        GameObject homePage = Build.Node("HomePage", canvas);
        homePage.AddComponent<AudioSource>();
        HomePage page = homePage.AddComponent<HomePage>();
        page.HomeCover = cover;
        page.clickSound = Build.Clip("click");
    }
}
