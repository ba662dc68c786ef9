/*
 * xUnit tests drive the example's menu scene through the stub engine and check what the scripts do
 * to PlayerPrefs, to which objects are active, to the label texts and to the lines written to
 * standard output. Every test class derives from SceneTest, whose constructor captures console
 * output, wipes the saved preferences and loads the scene, so each test begins at a first launch.
 * Tests call scripts by method name with SendMessage, as a button or the activity would. Some
 * tests reload the scene partway through to check what a later launch reads back from the saved
 * preferences.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and PlayerPrefs are shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a first launch of the example's scene, with the output captured.
public abstract class SceneTest
{
    /// <summary>
    /// These are the thirteen panels the menu switches between, and tests filter the list by Active
    /// to assert exactly which ones are shown. megaPackPanel and character are not in the list, so
    /// tests check their state by name.
    /// </summary>
    protected static readonly string[] Panels = { "mainMenuPanel", "firstTimePanel", "settingPanel", "quitPanel", "cashShopPanel", "goldShopPanel", "energyShopPanel", "weaponShopPanel", "dailyRewardPanel", "spinWheelPanel", "levelSelectionPanel", "weaponUpgradePanel", "missionSelectionPanel" };
    /// <summary>
    /// The writer replaces the console writer for the whole process, and the stub's sounds,
    /// addresses and activity calls all go to it. Output returns everything written since this
    /// test's constructor ran.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        // Redirecting first means the lines written while the scene loads below are captured too.
        Console.SetOut(output);
        // Clearing the preferences before the load makes the scene see a first launch, and the
        // preference file is rewritten empty.
        PlayerPrefs.DeleteAll();
        // The load also destroys the previous test's objects, so Find sees only this scene's
        // objects.
        Program.LoadMenuScene();
    }

    protected string Output => output.ToString();

    /// <summary>
    /// This is the raw text of the preference file, which the stub rewrites on every set or delete.
    /// Two equal readings show that no key was added, removed or changed in between.
    /// </summary>
    protected static string Saved => File.ReadAllText("PlayerPrefs.txt");

    /// <summary>
    /// Find also returns hidden objects here, so inactive panels can be sent messages, but an
    /// unknown name gives null and the call throws. A null argument calls the parameterless method
    /// of that name.
    /// </summary>
    protected static void Send(string target, string method, object argument = null) => GameObject.Find(target).SendMessage(method, argument);

    protected static bool Active(string name) => GameObject.Find(name).activeSelf;

    /// <summary>
    /// This works only on objects that SetFields gave a Text component, such as cashText, goldText
    /// and energyText.
    /// </summary>
    protected static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// This is the manager that LoadMenuScene puts on weaponShopPanel, and the tests read its
    /// enabled flag.
    /// </summary>
    protected static WeaponShopManager Shop => GameObject.Find("weaponShopPanel").GetComponent<WeaponShopManager>();
}

public class MainMenuManagerTests : SceneTest
{
    [Fact]
    public void FirstLaunchSavesTheDefaultsAndShowsTheFirstTimePanel()
    {
        // After one load on empty preferences, Start must have saved these defaults: primary
        // weapon 1 is MP5 and secondary weapon 6 is AS50, the same numbering the equip tests use.
        Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
        Assert.Equal("MP5", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
        Assert.Equal("AS50", PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON"));
        Assert.Equal(1, PlayerPrefs.GetInt("PRIMARYWEAPON"));
        Assert.Equal(6, PlayerPrefs.GetInt("SECONDARYWEAPON"));
        Assert.Equal(0, PlayerPrefs.GetInt("MP5BURSTLEVEL"));
        Assert.Equal(1, PlayerPrefs.GetInt("AS50BURSTLEVEL"));
        // On a first launch the first-time panel must be the only panel shown.
        Assert.Equal(new[] { "firstTimePanel" }, Panels.Where(Active));
        // With MUSIC saved as 1, the background music must not be muted.
        Assert.False(GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void LaterLaunchOpensTheMegaPackAndLevelSelectionAndRestoresTheLoadoutOnce()
    {
        // COUNT 10, with MK16 owned but not DragonOv, is the case in which the load must show the
        // mega pack and reset COUNT to 0.
        PlayerPrefs.SetInt("COUNT", 10);
        PlayerPrefs.SetInt("MK16", 1);
        // NEXTBUTTONPRESSED 1 must make the load open level selection and clear the flag.
        PlayerPrefs.SetInt("NEXTBUTTONPRESSED", 1);
        // The PREVIOUS keys must be copied into the equipped keys and then deleted, so the restore
        // happens only once; the check that the file contains no PREVIOUS text confirms the
        // deletion.
        PlayerPrefs.SetString("PREVIOUSPRIMARYEQUIPPEDWEAPON", "AK47");
        PlayerPrefs.SetInt("PREVIOUSPRIMARYWEAPON", 2);
        PlayerPrefs.SetString("PREVIOUSSECONDARYEQUIPPEDWEAPON", "MSR");
        PlayerPrefs.SetInt("PREVIOUSSECONDARYWEAPON", 10);
        Program.LoadMenuScene();

        Assert.True(Active("megaPackPanel"));
        // The character is expected to be hidden while the mega pack covers the menu.
        Assert.False(Active("character"));
        Assert.Equal(0, PlayerPrefs.GetInt("COUNT"));
        Assert.Equal(new[] { "levelSelectionPanel" }, Panels.Where(Active));
        Assert.Equal(0, PlayerPrefs.GetInt("NEXTBUTTONPRESSED"));
        Assert.Equal("AK47", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
        Assert.Equal(2, PlayerPrefs.GetInt("PRIMARYWEAPON"));
        Assert.Equal("MSR", PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON"));
        Assert.Equal(10, PlayerPrefs.GetInt("SECONDARYWEAPON"));
        Assert.DoesNotContain("PREVIOUS", Saved);

        Send("MainMenuManager", "_CloseMegaPackPanel");
        Assert.False(Active("megaPackPanel"));
        Assert.True(Active("character"));

        // With DragonOv now owned as well, the same COUNT of 10 must leave the pack hidden and be
        // raised to 11 instead of reset.
        PlayerPrefs.SetInt("COUNT", 10);
        PlayerPrefs.SetInt("DragonOv", 1);
        Program.LoadMenuScene();
        Assert.False(Active("megaPackPanel"));
        Assert.Equal(11, PlayerPrefs.GetInt("COUNT"));
        // The first reload cleared NEXTBUTTONPRESSED, so this load shows the main menu instead of
        // level selection.
        Assert.Equal(new[] { "mainMenuPanel" }, Panels.Where(Active));
    }

    [Fact]
    public void CollectFirstTimeRewardAddsToTheSavedValues()
    {
        // CASH is set after the load, so going from 100 to 300 means the reward adds 200; the
        // other keys are checked as totals.
        PlayerPrefs.SetInt("CASH", 100);
        Send("MainMenuManager", "_CollectFirstTimeRewardButton");

        Assert.Equal(300, PlayerPrefs.GetInt("CASH"));
        Assert.Equal(20, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(5, PlayerPrefs.GetInt("GRENADE"));
        Assert.Equal(5, PlayerPrefs.GetInt("HEALTHKIT"));
        Assert.Equal(80, PlayerPrefs.GetInt("ENERGY"));
        Assert.Equal(new[] { "mainMenuPanel" }, Panels.Where(Active));
        // The labels must show the new saved values.
        Assert.Equal(new[] { "300", "20", "80" }, new[] { Label("cashText"), Label("goldText"), Label("energyText") });
        // The button sound must play because SOUND defaults to 1 on a first launch.
        Assert.Contains("sound: MusicController", Output);
    }

    [Fact]
    public void PanelButtonsShowOnlyTheirPanel()
    {
        // The buttons are pressed in turn without going back, so each press must also hide the
        // panel the previous press showed.
        foreach (var (button, panel) in new[] { ("_PlayButton", "levelSelectionPanel"), ("_SettingButton", "settingPanel"), ("_WeaponShopButton", "weaponShopPanel"), ("_DailyBonusButton", "dailyRewardPanel"), ("_SpinWheelButton", "spinWheelPanel") })
        {
            Send("MainMenuManager", button);
            Assert.Equal(new[] { panel }, Panels.Where(Active));
        }

        // _BackToMainMenu must show the character again, even after it was hidden directly.
        GameObject.Find("character").SetActive(false);
        Send("MainMenuManager", "_BackToMainMenu");
        Assert.Equal(new[] { "mainMenuPanel" }, Panels.Where(Active));
        Assert.True(Active("character"));
    }

    [Fact]
    public void MusicAndSoundButtonsToggleAndSaveTheSetting()
    {
        var music = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
        // The OFF button object is passed as the argument, so Receive calls the one-parameter
        // method whose parameter accepts a GameObject.
        Send("MainMenuManager", "_MusicButton", GameObject.Find("musicOFFButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("MUSIC"));
        Assert.True(Active("musicOFFButton"));
        Assert.True(music.mute);
        Send("MainMenuManager", "_MusicButton", GameObject.Find("musicOFFButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));
        Assert.False(Active("musicOFFButton"));
        Assert.False(music.mute);

        // Marks how much output was written so far, so the checks below see only the output of the
        // sound button presses.
        int heard = Output.Length;
        Send("MainMenuManager", "_SoundButton", GameObject.Find("soundOFFButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
        Assert.True(Active("soundOFFButton"));
        // With SOUND now 0, the press itself must make no sound.
        Assert.DoesNotContain("sound:", Output.Substring(heard));
        Send("MainMenuManager", "_SoundButton", GameObject.Find("soundOFFButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
        Assert.False(Active("soundOFFButton"));
        // Turning sound back on must play the button sound again.
        Assert.Contains("sound: MusicController", Output.Substring(heard));

        Send("MainMenuManager", "_MusicButton", GameObject.Find("musicOFFButton"));
        Send("MainMenuManager", "_SoundButton", GameObject.Find("soundOFFButton"));
        // Both settings are left off before the reload, which must read the saved 0s back into the
        // buttons and the mute flag.
        Program.LoadMenuScene();
        Assert.True(Active("musicOFFButton"));
        Assert.True(Active("soundOFFButton"));
        Assert.True(GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void LinkButtonsOpenTheirAddressesAndAskTheActivity()
    {
        Send("MainMenuManager", "_RateButton");
        Send("MainMenuManager", "_MoreButton");
        Send("MainMenuManager", "_PrivacyButton");
        Send("MainMenuManager", "MoreGame");
        Send("MainMenuManager", "_QuitButton");

        // The expected address uses Application.identifier, which the stub fixes, so this line
        // matches only the stub's value.
        Assert.Contains("open: https://play.google.com/store/apps/details?id=" + Application.identifier, Output);
        Assert.Contains("open: https://play.google.com/store/apps/dev?id=", Output);
        Assert.Contains("open: https://privacy.example/privacy-policy/", Output);
        Assert.Contains("activity: MoreGame", Output);
        // The quit button must ask the activity for END; Application.Quit would end the whole test
        // run through the stub's Environment.Exit.
        Assert.Contains("activity: END", Output);
    }

    [Fact]
    public void ShopButtonsAskTheActivityAndGrantNothingUnpaid()
    {
        // The stub's billing never pays, so none of the four buttons may change the saved file.
        string saved = Saved;
        Send("MainMenuManager", "_CashShopButton");
        Send("MainMenuManager", "_GoldShopButton");
        Send("MainMenuManager", "_MegaPack");
        Send("MainMenuManager", "_UnlockAllLevels");

        Assert.Contains("activity: CashShop", Output);
        Assert.Contains("activity: GoldShop", Output);
        Assert.Equal(saved, Saved);
    }

    [Fact]
    public void OverlaysDisableThePanelManagerUntilClosed()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        // The energy shop opened over the weapon shop must disable its manager and hide both the
        // character and the rifle tab.
        Send("MainMenuManager", "_EnergyShopButton");
        Assert.True(Active("energyShopPanel"));
        Assert.False(Active("character"));
        Assert.False(Shop.enabled);
        Assert.False(Active("assualtGunPanel"));
        Send("MainMenuManager", "_BackFromEnergyShopButton");
        Assert.True(Shop.enabled);
        Assert.False(Active("energyShopPanel"));

        Send("MainMenuManager", "_EnergyShopButton");
        // The gold shop is opened directly over the energy shop; its back button must close both
        // shops and enable the manager again.
        GameObject.Find("goldShopPanel").SetActive(true);
        Send("MainMenuManager", "_BackFromGoldShopButton");
        Assert.True(Shop.enabled);
        Assert.False(Active("goldShopPanel"));
        Assert.False(Active("energyShopPanel"));

        Send("MainMenuManager", "_EnergyShopButton");
        GameObject.Find("cashShopPanel").SetActive(true);
        Send("MainMenuManager", "_BackFromCashShopButton");
        Assert.True(Shop.enabled);
        Assert.False(Active("cashShopPanel"));

        // When the energy shop is opened from the main menu, closing it must show the character
        // again.
        Send("MainMenuManager", "_BackToMainMenu");
        Send("MainMenuManager", "_EnergyShopButton");
        Send("MainMenuManager", "_BackFromEnergyShopButton");
        Assert.True(Active("character"));
    }

    [Fact]
    public void BuyEnergySpendsFifteenGoldOrAsksForTheGoldShop()
    {
        // With 20 gold, buying energy leaves 5 gold, so energy costs 15, and energy rises from 30
        // to 80.
        PlayerPrefs.SetInt("GOLD", 20);
        PlayerPrefs.SetInt("ENERGY", 30);
        Send("MainMenuManager", "_EnergyShopButton");
        Send("MainMenuManager", "_BuyEnergyButton");
        Assert.Equal(5, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(80, PlayerPrefs.GetInt("ENERGY"));
        Assert.Equal(new[] { "mainMenuPanel" }, Panels.Where(Active));
        Assert.Equal("80", Label("energyText"));

        // 14 gold is one short of 15, so nothing may change and the gold shop must be requested
        // instead.
        PlayerPrefs.SetInt("GOLD", 14);
        Send("MainMenuManager", "_BuyEnergyButton");
        Assert.Equal(14, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(80, PlayerPrefs.GetInt("ENERGY"));
        Assert.Contains("activity: GoldShop", Output);
    }

    [Fact]
    public void BuyEnergyInTheWeaponShopLeavesItsManagerEnabled()
    {
        // The 20 gold covers the 15 that energy costs, so the purchase goes through while the
        // weapon shop is open underneath.
        PlayerPrefs.SetInt("GOLD", 20);
        Send("MainMenuManager", "_WeaponShopButton");
        Send("MainMenuManager", "_EnergyShopButton");
        Send("MainMenuManager", "_BuyEnergyButton");
        Send("MainMenuManager", "_WeaponShopButton");

        Assert.True(Shop.enabled);
        Assert.True(Active("assualtGunPanel"));
    }

    [Fact]
    public void PurchaseCallsAddTheirCurrency()
    {
        foreach (var (method, key, amount) in new[] { ("_CashBundle01", "CASH", 10000), ("_CashBundle02", "CASH", 15000), ("_CashBundle03", "CASH", 20000), ("_GoldBundle01", "GOLD", 200), ("_GoldBundle02", "GOLD", 300), ("_GoldBundle03", "GOLD", 500), ("GoldShopActcall", "GOLD", 200), ("CashShopActcall", "CASH", 10000) })
        {
            // The amounts add up across iterations, so each step checks only its own increase:
            // CASH grows by 10000, 15000 and 20000 and then by 10000 again from CashShopActcall.
            int before = PlayerPrefs.GetInt(key);
            Send("MainMenuManager", method);
            Assert.Equal(before + amount, PlayerPrefs.GetInt(key));
            Assert.Equal((before + amount).ToString(), Label(key == "CASH" ? "cashText" : "goldText"));
        }
    }

    [Fact]
    public void ShopCallsFromTheActivityLeaveTheWeaponShopManagerEnabled()
    {
        // Each activity call comes while the weapon shop is open, and reopening the shop
        // afterwards must find its manager enabled.
        foreach (string method in new[] { "GoldShopActcall", "CashShopActcall" })
        {
            Send("MainMenuManager", "_WeaponShopButton");
            Send("MainMenuManager", method);
            Send("MainMenuManager", "_BackToMainMenu");
            Send("MainMenuManager", "_WeaponShopButton");

            Assert.True(Shop.enabled);
            Assert.True(Active("assualtGunPanel"));
        }
    }

    [Fact]
    public void FreeRewardRequestsSetTheirFlag()
    {
        foreach (var (method, flag) in new[] { ("_FreeCashButton", "freeCash"), ("CashActcall", "freeCash"), ("_FreeGoldButton", "freeGold"), ("_FreeEnergyButton", "freeEnergy"), ("FreeEnergyActcall", "freeEnergy") })
        {
            // The scene is reloaded for each case so no flag set by the previous case remains;
            // exactly one flag must then be true.
            Program.LoadMenuScene();
            Send("MainMenuManager", method);
            var menu = MainMenuManager.Instance;
            Assert.Equal(new[] { flag == "freeCash", flag == "freeGold", flag == "freeEnergy" }, new[] { menu.freeCash, menu.freeGold, menu.freeEnergy });
        }
    }
}

public class WeaponShopManagerTests : SceneTest
{
    /// <summary>
    /// The weapons are listed in shop order: index i matches button index i, and the first weapon
    /// of each kind is owned from the first launch.
    /// </summary>
    static readonly string[] Assault = { "MP5", "AK47", "M4", "C46", "MK16" };
    static readonly string[] Sniper = { "AS50", "S32A", "KSR29", "DragonOv", "MSR" };

    // The buy and equip buttons show what PlayerPrefs owns; the first weapon of each kind is owned.
    static void AssertButtonsFollowOwnership()
    {
        // "assualt" is spelled as in the object names.
        foreach (var (kind, weapons) in new[] { ("assualt", Assault), ("sniper", Sniper) })
        {
            Assert.True(Active(kind + "EquipButton0"));
            for (int i = 1; i < 5; i++)
            {
                bool owned = PlayerPrefs.GetInt(weapons[i]) == 1;
                // Weapon 0 has no buy button, so the buy buttons are offset by one: AK47, at index
                // 1, has assualtBuyButton0 but assualtEquipButton1.
                Assert.Equal(!owned, Active(kind + "BuyButton" + (i - 1)));
                Assert.Equal(owned, Active(kind + "EquipButton" + i));
            }
        }
    }

    /// <summary>
    /// Equipped lists the indices of the shown markers; a correct screen shows exactly one marker
    /// for each kind.
    /// </summary>
    static int[] Equipped(string kind) => Enumerable.Range(0, 5).Where(i => Active(kind + "EquippedButton" + i)).ToArray();

    [Fact]
    public void OpeningTheShopShowsTheRifleTabAndTheSavedWeapons()
    {
        foreach (string weapon in new[] { "AK47", "C46", "S32A", "MSR" })
            PlayerPrefs.SetInt(weapon, 1);
        PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", "C46");
        PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", "MSR");
        // The sniper tab is chosen before the shop opens, to check that opening the shop returns
        // to the rifle tab.
        Send("weaponShopPanel", "_SniperButton");
        Send("MainMenuManager", "_WeaponShopButton");

        Assert.Equal(new[] { true, false, false }, new[] { "assualtGunPanel", "sniperGunPanel", "elitePackagePanel" }.Select(Active));
        Assert.Equal(new[] { true, false, false }, new[] { "assualtGunPressedButton", "sniperGunPressedButton", "elitePackagePressedButton" }.Select(Active));
        AssertButtonsFollowOwnership();
        // C46 is index 3 in Assault and MSR is index 4 in Sniper.
        Assert.Equal(new[] { 3 }, Equipped("assualt"));
        Assert.Equal(new[] { 4 }, Equipped("sniper"));
    }

    [Fact]
    public void TabsShowOnlyTheirPanelAndPressedButton()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        string[] tabs = { "assualtGun", "sniperGun", "elitePackage" };
        foreach (var (button, tab) in new[] { ("_SniperButton", "sniperGun"), ("_ElitePackageButton", "elitePackage"), ("_AssualtButton", "assualtGun") })
        {
            Send("weaponShopPanel", button);
            Assert.Equal(new[] { tab + "Panel" }, tabs.Select(name => name + "Panel").Where(Active));
            Assert.Equal(new[] { tab + "PressedButton" }, tabs.Select(name => name + "PressedButton").Where(Active));
        }
    }

    [Fact]
    public void BuyButtonSpendsCashOrGoldOrAsksForTheShop()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        PlayerPrefs.SetInt("CASH", 2000);
        PlayerPrefs.SetInt("GOLD", 120);
        Send("weaponShopPanel", "_BuyButton", "AK47");
        Send("weaponShopPanel", "_BuyButton", "M4");
        // Together the two purchases took 1500 cash and all 120 gold.
        Assert.Equal(500, PlayerPrefs.GetInt("CASH"));
        Assert.Equal(0, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(1, PlayerPrefs.GetInt("AK47"));
        Assert.Equal(1, PlayerPrefs.GetInt("M4"));
        Assert.Equal("500", Label("cashText"));
        AssertButtonsFollowOwnership();

        string saved = Saved;
        // With 500 cash left C46 must ask for the cash shop, and with 0 gold MK16 must ask for the
        // gold shop. P90 is in neither list and may change nothing.
        Send("weaponShopPanel", "_BuyButton", "C46");
        Assert.Contains("activity: CashShop", Output);
        Send("weaponShopPanel", "_BuyButton", "MK16");
        Assert.Contains("activity: GoldShop", Output);
        Send("weaponShopPanel", "_BuyButton", "P90");
        Assert.Equal(saved, Saved);
        AssertButtonsFollowOwnership();
    }

    [Fact]
    public void EquipButtonMovesTheMarkerAndSavesTheChoice()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        // Equipping a rifle must leave the sniper marker on the default weapon at index 0.
        Send("weaponShopPanel", "_EquipButton", "M4");
        Assert.Equal(new[] { 2 }, Equipped("assualt"));
        Assert.Equal(new[] { 0 }, Equipped("sniper"));
        Assert.Equal("M4", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
        Send("weaponShopPanel", "_EquipButton", "DragonOv");
        Assert.Equal(new[] { 2 }, Equipped("assualt"));
        Assert.Equal(new[] { 3 }, Equipped("sniper"));
        Assert.Equal("DragonOv", PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON"));

        // In the numbering the defaults use (MP5 1, AK47 2, AS50 6, MSR 10), 3 is a primary weapon
        // and 8 a secondary one.
        Send("weaponShopPanel", "_EquipButton", 3);
        Send("weaponShopPanel", "_EquipButton", 8);
        Assert.Equal(3, PlayerPrefs.GetInt("PRIMARYWEAPON"));
        Assert.Equal(8, PlayerPrefs.GetInt("SECONDARYWEAPON"));
        string saved = Saved;
        // 11 is past both ranges, so this call must leave the file unchanged.
        Send("weaponShopPanel", "_EquipButton", 11);
        Assert.Equal(saved, Saved);
    }

    [Fact]
    public void UpgradeButtonSavesTheWeaponAndOpensTheUpgradePanel()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        Send("weaponShopPanel", "_UpgradeButton", "AK47");

        Assert.Equal("AK47", PlayerPrefs.GetString("SELECTEDWEAPONFORUPGRADE"));
        // The upgrade panel must replace the weapon shop as the only panel shown.
        Assert.Equal(new[] { "weaponUpgradePanel" }, Panels.Where(Active));
    }

    [Fact]
    public void PackagesSpendGoldForConsumablesAndWeapons()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        // 119 gold is one short of the elite package, which the later purchase shows costs 120.
        PlayerPrefs.SetInt("GOLD", 119);
        string saved = Saved;
        Send("weaponShopPanel", "_BuyElitePackageButton");
        Send("weaponShopPanel", "_BuyLuxuryPackageButton");
        Assert.Equal(saved, Saved);
        // Counting the GoldShop lines shows that each refused package asked for the gold shop
        // exactly once.
        Assert.Equal(2, Output.Split("activity: GoldShop").Length - 1);

        PlayerPrefs.SetInt("GOLD", 420);
        Send("weaponShopPanel", "_BuyElitePackageButton");
        // 420 − 120 leaves 300, and the elite package gives 10 grenades, 10 health kits, AK47 and
        // S32A.
        Assert.Equal(300, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(new[] { 10, 10, 1, 1, 0, 0 }, new[] { "GRENADE", "HEALTHKIT", "AK47", "S32A", "C46", "MSR" }.Select(PlayerPrefs.GetInt));
        AssertButtonsFollowOwnership();
        Send("weaponShopPanel", "_BuyLuxuryPackageButton");
        // The luxury package takes the remaining 300 gold, raises both consumables to 40 and adds
        // C46 and MSR.
        Assert.Equal(0, PlayerPrefs.GetInt("GOLD"));
        Assert.Equal(new[] { 40, 40, 1, 1, 1, 1 }, new[] { "GRENADE", "HEALTHKIT", "AK47", "S32A", "C46", "MSR" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("0", Label("goldText"));
        AssertButtonsFollowOwnership();
    }

    [Fact]
    public void PurchaseUnlocksStoreTheBoughtWeapon()
    {
        Send("MainMenuManager", "_WeaponShopButton");
        Send("weaponShopPanel", "PurchaseUnlockMK16");
        Send("weaponShopPanel", "PurchaseUnlockDragonOv");

        Assert.Equal(1, PlayerPrefs.GetInt("MK16"));
        Assert.Equal(1, PlayerPrefs.GetInt("DragonOv"));
        // MK16 is index 4, so its buy button is assualtBuyButton3 and its equip button is
        // assualtEquipButton4.
        Assert.False(Active("assualtBuyButton3"));
        Assert.True(Active("assualtEquipButton4"));
        AssertButtonsFollowOwnership();

        // Both weapons are now owned, so COUNT 10 must not show the mega pack.
        PlayerPrefs.SetInt("COUNT", 10);
        Program.LoadMenuScene();
        Assert.False(Active("megaPackPanel"));
    }
}
