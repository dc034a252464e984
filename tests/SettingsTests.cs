/*
 * Tests the settings-screen behaviours: store prices and purchases, the music and effects
 * switches, the share, rate and more-apps links, the carousel's timed animation, and Grow
 * start-up. Each test builds its scene objects inside the setup callback passed to StartGame. It
 * then advances the host by frames, by seconds or with taps, and asserts on PlayerPrefs, UI
 * components, mixer values and the URLs that were opened. The store test changes shared state,
 * Console.Out and StoreAssets.UNLOCK_EIGHT_LEVELS_ID, and puts both back before its assertions
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Grow.Highway;
using Grow.Insights;
using Grow.Sync;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Utils;
using Xunit;

public class SettingsTests : GameTest
{
    /// <summary>
    /// Returns the button's child Text named "Price", because that label is where the store writes
    /// each price or "-".
    /// </summary>
    static Text StoreButton(string name)
    {
        GameObject button = Obj(name);
        button.tag = "UIButton";
        Host.Add<UnityEngine.UI.Button>(button);
        return Host.Add<Text>(Obj("Price", 0, 0, button));
    }

    [Fact]
    public void TheStoreShowsPricesAnswersUnpaidAndUnlocksOnlyWhatWasPaidFor()
    {
        Text[] prices = new Text[3];
        GameObject rateMe = null;
        InAppStore store = null;
        StartGame(() =>
        {
            Obj("Soomla").AddComponent<SoomlaInitialize>();
            prices[0] = StoreButton("+4");
            prices[1] = StoreButton("+8");
            prices[2] = StoreButton("+12");
            rateMe = Obj("Rate me popup");
            rateMe.SetActive(false);
            store = Host.Add<InAppStore>(Obj("Store"), "rateMePopup", rateMe);
        });
        // One frame lets the store finish setting up. The +4 and +8 packs then show the same
        // price, +12 shows a higher one, and the +8 price is also saved to PlayerPrefs.
        Host.Frame();
        Assert.Equal("$0.99", PlayerPrefs.GetString("PlusEightPrice"));
        Assert.Equal(new[] { "$0.99", "$0.99", "$1.99" }, Array.ConvertAll(prices, p => p.text));

        // Console output is captured so the log line can be checked. None of these calls is a
        // completed purchase, so Unlocked8 stays 0 and the popup stays hidden.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        string itemId = StoreAssets.UNLOCK_EIGHT_LEVELS_ID;
        store.UnlockEightLevels();
        store.restoreInventory();
        // An unknown item id is requested here. The real id is put back straight after, so the
        // completed purchase below uses the right one.
        StoreAssets.UNLOCK_EIGHT_LEVELS_ID = "unknown";
        store.UnlockEightLevels();
        StoreAssets.UNLOCK_EIGHT_LEVELS_ID = itemId;
        Console.SetOut(console);
        Assert.Contains("SOOMLA/UNITY", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("Unlocked8"));
        Assert.False(rateMe.activeSelf);

        // Only a completed market purchase unlocks content. It shows the rate-me popup, sets
        // Unlocked8, and turns the first two labels into "-" while +12 stays buyable until it is
        // bought too.
        SoomlaStore.CompleteMarketPurchase(itemId);
        Assert.True(rateMe.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked8"));
        Assert.Equal(new[] { "-", "-", "$1.99" }, Array.ConvertAll(prices, p => p.text));
        Assert.True(prices[2].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable);
        SoomlaStore.CompleteMarketPurchase(StoreAssets.UNLOCK_TWELVE_LEVELS_ID);
        Assert.False(prices[2].transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void SoundSwitchesAreSavedAndSetTheMixer()
    {
        // MusicVolume starts at 1, so after the first frame music is muted: its mixer group is at
        // -80 and the off sprite is shown. SFXVolume was never set, so its group is never set
        // either.
        PlayerPrefs.SetInt("MusicVolume", 1);
        AudioMixer mixer = new AudioMixer();
        Sprite on = new Sprite(), off = new Sprite();
        Color grey = new Color(0.3f, 0.3f, 0.3f, 1);
        Image musicImage = null, sfxImage = null;
        SoundSettings music = null, sfx = null;
        StartGame(() =>
        {
            Host.Add<SoundStartSetup>(Obj("Sound"), "audioMixer", mixer);
            musicImage = Host.Add<Image>(Obj("Music"));
            music = Host.Add<SoundSettings>(musicImage.gameObject, "image", musicImage, "settingOn", on, "settingOff", off, "music", true, "audioMixer", mixer);
            sfxImage = Host.Add<Image>(Obj("Effects"));
            sfx = Host.Add<SoundSettings>(sfxImage.gameObject, "image", sfxImage, "settingOn", on, "colorIfOff", grey, "audioMixer", mixer);
        });
        Host.Frame();
        float volume;
        Assert.True(mixer.GetFloat("MusicGroup", out volume) && volume == -80);
        Assert.False(mixer.GetFloat("SFXGroup", out volume));
        Assert.Same(off, musicImage.sprite);

        // Each switch flips its saved value. Music goes from 1 to 0, which gives 0 on the mixer
        // and the on sprite. Effects goes from 0 to 1, which gives -80 and, with no off sprite
        // given, the colorIfOff grey; a second press turns it back to white.
        music.ChangeSetting();
        sfx.ChangeSetting();
        Assert.Same(on, musicImage.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
        Assert.True(mixer.GetFloat("MusicGroup", out volume) && volume == 0);
        Assert.Equal(grey, sfxImage.color);
        Assert.Equal(1, PlayerPrefs.GetInt("SFXVolume"));
        Assert.True(mixer.GetFloat("SFXGroup", out volume) && volume == -80);
        sfx.ChangeSetting();
        Assert.Equal(Color.white, sfxImage.color);
    }

    [Fact]
    public void ShareRateAndMoreAppsReachTheWebViewAndTheStore()
    {
        // With French as the language, the shared text is French and the tweet URL ends with
        // lang=fr.
        Host.Language = SystemLanguage.French;
        Twitter twitter = null;
        CarouselButton carousel = null;
        RateMe rateMe = null;
        List<Image> stars = new List<Image>();
        StartGame(() =>
        {
            twitter = Host.Add<Twitter>(Obj("Twitter"), "webview", Host.Add<WebViewComponent>(Obj("Tweet view")));
            carousel = Host.Add<CarouselButton>(Obj("More apps", 3, 0), "webviewComp", Host.Add<WebViewComponent>(Obj("Apps view")));
            Box(carousel.gameObject);
            for (int i = 0; i < 5; i++)
            {
                stars.Add(Host.Add<Image>(Obj("Star")));
            }
            rateMe = Host.Add<RateMe>(Obj("Rate me"), "images", stars);
        });
        twitter.ShareToTwitter();
        Assert.Equal("http://twitter.com/intent/tweet?text=Gameboards%20-%20Des%20petits%20jeux%20amusants%20pour%20enfants%20%3A%20https%3A%2F%2Fexample.com%2Fgameboards&lang=fr",
            GameObject.FindObjectsOfType<WebViewObject>()[0].Url);

        // Rating 3 colours stars 0 to 2 white and the rest gray, then opens the store page.
        rateMe.GoToStore(3);
        Assert.Equal(Color.white, stars[2].color);
        Assert.Equal(Color.gray, stars[3].color);
        Assert.Equal("market://details?id=com.example.gameboards", Host.OpenedURL);

        // The tap at (3, 0) reaches the carousel object placed there, so the second web view gets
        // the more-apps URL.
        Tap(3, 0);
        Assert.Equal("http://apps-reseller.example/KidApps/more/common/", GameObject.FindObjectsOfType<WebViewObject>()[1].Url);
    }

    [Fact]
    public void TheCarouselPlaysARandomButtonAnimationAfterFiveSecondsThenEveryTen()
    {
        GameObject shown = null;
        StartGame(() =>
        {
            GameObject carousel = Obj("Carousel");
            shown = Obj("Shown on start");
            shown.SetActive(false);
            AnimationController controller = Controller(carousel, null, Anim("wiggle", Host.Add<LTGB3_EnableOnStart>(carousel, "objectToActivate", shown)));
            Host.Add<CarouselButtonCycle>(carousel, "controller", controller, "keys", new[] { "wiggle" });
        });
        // The checks around 5 s (4.9 then 5.1) show the first animation plays after five seconds.
        // The checks around 15 s (14.9 then 15.1) show the next comes ten seconds later.
        Host.Run(4.9f);
        Assert.False(shown.activeSelf);
        Host.Run(0.2f);
        Assert.True(shown.activeSelf);
        shown.SetActive(false);
        Host.Run(9.8f);
        Assert.False(shown.activeSelf);
        Host.Run(0.2f);
        Assert.True(shown.activeSelf);
    }

    [Fact]
    public void GrowIsStarted()
    {
        // One frame after start, every Grow module should report started.
        StartGame(() => Obj("Grow").AddComponent<GrowInitalizer>());
        Host.Frame();
        Assert.True(GrowHighway.Started && GrowInsights.Started && GrowSync.SessionSync && GrowSync.HighwaySync);
    }
}
