/*
 * Drives the Home scene the way a player would, through the Player helpers. Each helper starts the
 * host with a settings file, replays input lines and returns a text dump of the screen, and the
 * assertions search that dump. The tests also check what lands in PlayerPrefs, AudioListener and
 * the active scene. They cover the sound toggle kept across restarts, the back button and exit
 * dialog, opening a game with its scroll position, sharing, the exit rating, the carousel snap and
 * the list's limits.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// A null prefs gives Player.Start a fresh temp file. The five-second wait passes the splash,
    /// which loads Home at about four seconds, so the returned dump is the Home screen.
    /// </summary>
    static string Home(string prefs = null)
    {
        Player.Start(prefs);
        return Player.Do("wait 5");
    }

    [Fact]
    public void SoundFlipsSavesAndIsKeptForTheNextHome()
    {
        // GetTempFileName creates an empty file, so the first start has no saved sound setting.
        // Passing the same file to the second Home carries over what the first run saved.
        string prefs = Path.GetTempFileName();
        Assert.Contains("Label: \"Sound:On\"", Home(prefs));
        Assert.Equal(1, AudioListener.volume);

        string screen = Player.Do("soundCtrl");
        Assert.Contains("Sound: <sound off>", screen);
        Assert.Contains("Label: \"Sound:Off\"", screen);
        Assert.Equal(0, AudioListener.volume);
        // The default of 1 would read as "on" if nothing were saved, so 0 here proves the off
        // state was written.
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));

        // Restarting on the same file shows the saved 0 restoring both the Off label and the
        // silent volume.
        Assert.Contains("Label: \"Sound:Off\"", Home(prefs));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void BackTogglesTheExitDialogButNotOverSettings()
    {
        Home();
        Assert.Contains("Settings: [open]", Player.Do("OnClickSetting"));
        // With Settings open, escape must not open the exit dialog. Once DilogBoxClose has shut
        // Settings, escape opens the dialog and a second escape closes it.
        Assert.DoesNotContain("ExitDialog: [open]", Player.Do("escape"));
        Assert.DoesNotContain("[open]", Player.Do("DilogBoxClose"));
        Assert.Contains("ExitDialog: [open]", Player.Do("escape"));
        Assert.DoesNotContain("ExitDialog: [open]", Player.Do("escape"));
        // This escape opens the dialog again, and opening Settings on top of it must leave it
        // closed.
        Player.Do("escape");
        string settings = Player.Do("OnClickSetting");
        Assert.Contains("Settings: [open]", settings);
        Assert.DoesNotContain("ExitDialog: [open]", settings);
    }

    [Fact]
    public void OpeningAGameSavesTheListAndLoadsAfterHalfASecond()
    {
        Home();
        // Dragging the list up by 400 is the scroll offset that opening a game stores under "y".
        Player.Do("drag List 0 400");
        string screen = Player.Do("onclickpanal 2");
        Assert.Equal("click", HomePage.hp.GetComponent<AudioSource>().played.name);
        Assert.Equal(400, PlayerPrefs.GetFloat("y"));
        Assert.Contains("Loading: <cover>", screen);

        // The load lands between 0.45 and 0.55 seconds after the click, so the scene is still Home
        // at the first check and Colour at the second.
        Player.Do("wait 0.45");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Player.Do("wait 0.1");
        Assert.Equal("Colour", SceneManager.GetActiveScene().name);

        // Coming back reloads Home with the list restored to the saved offset of 400.
        Assert.Contains("List: content at (0, 400)", Player.Do("backBtn", "wait 1"));
    }

    [Fact]
    public void ShareStartsAPlainTextIntentWithTheStoreLink()
    {
        Home();
        string screen = Player.Do("ShareGame");
        Assert.Contains("* start activity android.content.Intent setAction(\"android.content.Intent.ACTION_SEND\") setType(\"text/plain\")", screen);
        Assert.Contains("putExtra(\"android.content.Intent.EXTRA_TEXT\", \"https://play.google.com/store/apps/details?id=com.example.braingames\")", screen);
    }

    [Fact]
    public void ExitRatingHighlightsThanksOrOpensTheStoreAndResetsWhenClosed()
    {
        Home();
        Player.Do("escape");
        // A rating of 1 moves the highlight straight to x -100, turns name 1 black and shows the
        // thanks message.
        string screen = Player.Do("OnClickReview 1");
        Assert.Contains("Highlight: <emoji Bad>", screen);
        Assert.Contains("Name1: \"Bad\" #000000", screen);
        Assert.Contains("Message: \"Thanks for rating!\"", screen);
        Assert.Equal(-100, Host.Find<ExitDiloge>().ReviwImage.transform.localPosition.x);

        screen = Player.Do("OnClickReview 4");
        Assert.DoesNotContain("Thanks", screen);
        Assert.Contains("Name1: \"Bad\" #424242", screen);
        // A rating of 4 slides the highlight instead: right after the click it lies strictly
        // between -100 and 200. It reaches 200 within 1.1 seconds, and only then does the store
        // page open.
        float x = Host.Find<ExitDiloge>().ReviwImage.transform.localPosition.x;
        Assert.True(x > -100 && x < 200);
        screen = Player.Do("wait 1.1");
        Assert.Equal(200, Host.Find<ExitDiloge>().ReviwImage.transform.localPosition.x);
        Assert.Contains("Name4: \"Great\" #000000", screen);
        Assert.Contains("* open URL https://play.google.com/store/apps/details?id=com.example.braingames", screen);

        // NoButton quits; YesButton opens the developer page and closes the dialog.
        Assert.Contains("* quit", Player.Do("NoButton"));
        screen = Player.Do("YesButton");
        Assert.Contains("* open URL https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en", screen);
        Assert.DoesNotContain("ExitDialog: [open]", screen);
        // Reopening the dialog shows the rating reset, with no highlight and name 4 back to grey.
        screen = Player.Do("escape");
        Assert.DoesNotContain("Highlight", screen);
        Assert.Contains("Name4: \"Great\" #424242", screen);
    }

    [Fact]
    public void CarouselSnapsToTheNearestPanelWithItsDotAndGoesToAPanel()
    {
        string screen = Home();
        // Three dots, with the first fully opaque; the other two carry an alpha byte of 80.
        Assert.Contains("Dot(Clone): #FF8000\n    Dot(Clone): #FF800080\n    Dot(Clone): #FF800080", screen);
        ScrollViewScript carousel = Host.Find<ScrollViewScript>();
        Assert.Equal(new[] { 0f, 700f, 1400f }, System.Array.ConvertAll(carousel.instancePanPrefab, p => p.transform.localPosition.x));

        // A -500 drag is past half the 700 panel spacing (350), so the carousel snaps on to the
        // second panel at -700 rather than back to 0.
        Player.Do("drag Carousel -500 0");
        screen = Player.Do("wait 2");
        Assert.Contains("Carousel: content at (-700, 0)", screen);
        Assert.Contains("Dot(Clone): #FF800080\n    Dot(Clone): #FF8000\n    Dot(Clone): #FF800080", screen);
        // Panel 2 sits at 1400, so the content moves to -1400.
        Assert.Contains("Carousel: content at (-1400, 0)", Player.Do("GotoPanal 2", "wait 2"));
    }

    [Fact]
    public void ListClampsToItsEndsAndTheIntroAnimates()
    {
        Home();
        // Overscrolling either way clamps the list to its range of 0 to 1040.
        Assert.Contains("List: content at (0, 1040)", Player.Do("drag List 0 2000"));
        Assert.Contains("List: content at (0, 0)", Player.Do("drag List 0 -2000"));
        Assert.Contains("Intro: (home intro)", Player.Do("enter"));
    }
}
