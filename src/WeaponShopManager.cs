/*
 * Drives a Unity weapon shop screen whose state lives entirely in PlayerPrefs: ownership flags per
 * weapon name, CASH and GOLD balances, and the names of the equipped primary and secondary
 * weapons. InitWeapons rebuilds every buy, equip and equipped-marker button from those keys, and
 * it runs on enable, after each package purchase and after each unlock callback. The UI handlers
 * write to PlayerPrefs and then toggle the matching buttons directly. Almost every handler first
 * calls the Java method ChaPing on the current Android activity. Spending and failed purchases are
 * handed to MainMenuManager.Instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WeaponShopManager : MonoBehaviour {
    /// <summary>
    /// _UpgradeButton swaps between these two panels: the shop is hidden and the upgrade panel is
    /// shown.
    /// </summary>
    public GameObject weaponShopPanel;
    public GameObject weaponUpgradePanel;

    /// <summary>
    /// Tab highlights. OnEnable and each tab handler leave exactly one of these three active.
    /// </summary>
    public GameObject assualtGunPressedButton;
    public GameObject sniperGunPressedButton;
    public GameObject elitePackagePressedButton;

    /// <summary>
    /// ShowPanel keeps at most one of these three visible.
    /// </summary>
    public GameObject assualtGunPanel;
    public GameObject sniperGunPanel;
    public GameObject elitePackagePanel;
    /// <summary>
    /// Has no MP5 slot, so each buy index is one less than the weapon's equip index: AK47 is buy[0]
    /// and equip[1], MK16 is buy[3] and equip[4].
    /// </summary>
    public GameObject[] assualtBuyButton;
    /// <summary>
    /// Slots 0 to 4 are MP5, AK47, M4, C46 and MK16. This code toggles only slots 1 to 4.
    /// </summary>
    public GameObject[] assualtEquipButton;
    /// <summary>
    /// Uses the same 0 to 4 weapon order as assualtEquipButton. It is cleared as a group before one
    /// marker is switched on.
    /// </summary>
    public GameObject[] assualtEquippedButton;
    /// <summary>
    /// Has no AS50 slot and follows the same one-less offset: S32A is buy[0] and equip[1].
    /// </summary>
    public GameObject[] sniperBuyButton;
    public GameObject[] sniperEquipButton;
    /// <summary>
    /// Slots 0 to 4 are AS50, S32A, KSR29, DragonOv and MSR.
    /// </summary>
    public GameObject[] sniperEquippedButton;

    /// <summary>
    /// Runs every time the shop is enabled, so it always reopens on the assault tab with buttons
    /// rebuilt from PlayerPrefs. Purchases made while the shop was hidden therefore show up.
    /// </summary>
    void OnEnable () {
        ShowPanel(assualtGunPanel);
        assualtGunPressedButton.SetActive(true);
        sniperGunPressedButton.SetActive(false);
        elitePackagePressedButton.SetActive(false);

        InitWeapons();
    }

    /// <summary>
    /// Hides only the assault and sniper panels. OnEnable shows the assault panel again on the next
    /// open.
    /// </summary>
    private void OnDisable()
    {
        assualtGunPanel.SetActive(false);
        sniperGunPanel.SetActive(false);
    }

    /// <summary>
    /// Hides all three panels before showing the target, so calling it twice never leaves two
    /// visible.
    /// </summary>
    void ShowPanel(GameObject panelToShow)
    {
        assualtGunPanel.SetActive(false);
        sniperGunPanel.SetActive(false);
        elitePackagePanel.SetActive(false);

        panelToShow.SetActive(true);
    }

    /// <summary>
    /// Clears every assault marker so the caller can switch on exactly one.
    /// </summary>
    void HideAllAssualtEquippedButtons()
    {
        foreach (GameObject button in assualtEquippedButton)
        {
            button.SetActive(false);
        }
    }

    void HideAllSniperEquippedButtons()
    {
        foreach (GameObject button in sniperEquippedButton)
        {
            button.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the whole button state from PlayerPrefs and changes no stored data. This makes it
    /// safe to call again after any flag changes. Callers that set an ownership flag must write it
    /// before calling this, because the flags are read here.
    /// </summary>
    void InitWeapons()
    {
        // The switch has no default. If the stored name is missing or matches no case, the assault
        // markers keep whatever state they already had.
        switch(PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON")) {
            case "MP5":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[0].SetActive(true);
                break;
            case "AK47":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[1].SetActive(true);
                break;
            case "M4":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[2].SetActive(true);
                break;
            case "C46":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[3].SetActive(true);
                break;
            case "MK16":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[4].SetActive(true);
                break;
        }

        // Follows the same rule for snipers. The names here must match the strings _EquipButton
        // writes, or the marker is not restored.
        switch (PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON"))
        {
            case "AS50":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[0].SetActive(true);
                break;
            case "S32A":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[1].SetActive(true);
                break;
            case "KSR29":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[2].SetActive(true);
                break;
            case "DragonOv":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[3].SetActive(true);
                break;
            case "MSR":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[4].SetActive(true);
                break;
        }

        // A flag counts as owned only when it equals exactly 1. A missing key reads as 0, so the
        // buy button shows. MP5 has no flag and is never shown for purchase here.
        if (PlayerPrefs.GetInt("AK47").Equals(1))
        {
            assualtBuyButton[0].SetActive(false);
            assualtEquipButton[1].SetActive(true);
        } else
        {
            assualtBuyButton[0].SetActive(true);
            assualtEquipButton[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("M4").Equals(1))
        {
            assualtBuyButton[1].SetActive(false);
            assualtEquipButton[2].SetActive(true);
        }
        else
        {
            assualtBuyButton[1].SetActive(true);
            assualtEquipButton[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("C46").Equals(1))
        {
            assualtBuyButton[2].SetActive(false);
            assualtEquipButton[3].SetActive(true);
        }
        else
        {
            assualtBuyButton[2].SetActive(true);
            assualtEquipButton[3].SetActive(false);
        }

        if (PlayerPrefs.GetInt("MK16").Equals(1))
        {
            assualtBuyButton[3].SetActive(false);
            assualtEquipButton[4].SetActive(true);
        }
        else
        {
            assualtBuyButton[3].SetActive(true);
            assualtEquipButton[4].SetActive(false);
        }

        // AS50 has no ownership check. Only the four sniper models with buy buttons are read.
        if (PlayerPrefs.GetInt("S32A").Equals(1))
        {
            sniperBuyButton[0].SetActive(false);
            sniperEquipButton[1].SetActive(true);
        }
        else
        {
            sniperBuyButton[0].SetActive(true);
            sniperEquipButton[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("KSR29").Equals(1))
        {
            sniperBuyButton[1].SetActive(false);
            sniperEquipButton[2].SetActive(true);
        }
        else
        {
            sniperBuyButton[1].SetActive(true);
            sniperEquipButton[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("DragonOv").Equals(1))
        {
            sniperBuyButton[2].SetActive(false);
            sniperEquipButton[3].SetActive(true);
        }
        else
        {
            sniperBuyButton[2].SetActive(true);
            sniperEquipButton[3].SetActive(false);
        }

        if (PlayerPrefs.GetInt("MSR").Equals(1))
        {
            sniperBuyButton[3].SetActive(false);
            sniperEquipButton[4].SetActive(true);
        }
        else
        {
            sniperBuyButton[3].SetActive(true);
            sniperEquipButton[4].SetActive(false);
        }
    }

    /// <summary>
    /// Assault tab handler. It gets UnityPlayer.currentActivity and calls ChaPing on it, and both
    /// using blocks dispose the Java references afterwards. It then plays the button sound and
    /// switches the tab.
    /// </summary>
    public void _AssualtButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();
        ShowPanel(assualtGunPanel);
        assualtGunPressedButton.SetActive(true);
        sniperGunPressedButton.SetActive(false);
        elitePackagePressedButton.SetActive(false);
    }

    /// <summary>
    /// Sniper tab handler. It makes the same activity call, then shows the sniper panel and its
    /// highlight.
    /// </summary>
    public void _SniperButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        ShowPanel(sniperGunPanel);
        assualtGunPressedButton.SetActive(false);
        sniperGunPressedButton.SetActive(true);
        elitePackagePressedButton.SetActive(false);
    }

    /// <summary>
    /// Makes the same activity call, then shows the package panel and its highlight.
    /// </summary>
    public void _ElitePackageButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        ShowPanel(elitePackagePanel);
        assualtGunPressedButton.SetActive(false);
        sniperGunPressedButton.SetActive(false);
        elitePackagePressedButton.SetActive(true);
    }

    /// <summary>
    /// The name is written before weaponUpgradePanel is activated. Any code that runs when that
    /// panel is enabled therefore already sees the new selection.
    /// </summary>
    public void _UpgradeButton(string weaponName)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();
        PlayerPrefs.SetString("SELECTEDWEAPONFORUPGRADE", weaponName);
        weaponShopPanel.SetActive(false);
        weaponUpgradePanel.SetActive(true);
    } 

    /// <summary>
    /// Each weapon has a fixed price in one currency. AK47, C46, S32A and DragonOv cost CASH; M4,
    /// MK16, KSR29 and MSR cost GOLD. The balance is checked, then the flag is set and the price is
    /// subtracted, and the buy/equip pair is toggled directly rather than through InitWeapons.
    /// </summary>
    public void _BuyButton(string weaponName)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();

        // An unrecognised name, including MP5 and AS50, matches nothing. Only the activity call
        // and the sound happen.
        switch (weaponName)
        {
            case "AK47":
                // For example, with CASH 2000: the flag becomes 1, CASH becomes 500, buy[0] hides
                // and equip[1] shows. With CASH 1499 the else branch runs instead. An exact
                // balance of 1500 succeeds and leaves 0.
                if (PlayerPrefs.GetInt("CASH") >= 1500)
                {
                    PlayerPrefs.SetInt("AK47", 1);
                    PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 1500);

                    // Runs after the balance is written, so it sees the reduced value.
                    MainMenuManager.Instance.UpdateText();

                    assualtBuyButton[0].SetActive(false);
                    assualtEquipButton[1].SetActive(true);
                }
                else
                {
                    // When the balance is short, nothing is stored and the call goes to
                    // MainMenuManager's cash shop handler.
                    MainMenuManager.Instance._CashShopButton();
                }
                break;
            case "M4":
                if (PlayerPrefs.GetInt("GOLD") >= 120)
                {
                    PlayerPrefs.SetInt("M4", 1);
                    PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 120);

                    MainMenuManager.Instance.UpdateText();

                    assualtBuyButton[1].SetActive(false);
                    assualtEquipButton[2].SetActive(true);
                }
                else
                {
                    // A short GOLD balance goes to the gold shop handler instead.
                    MainMenuManager.Instance._GoldShopButton();
                }
                break;
            case "C46":
                if (PlayerPrefs.GetInt("CASH") >= 3000)
                {
                    PlayerPrefs.SetInt("C46", 1);
                    PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 3000);

                    MainMenuManager.Instance.UpdateText();

                    assualtBuyButton[2].SetActive(false);
                    assualtEquipButton[3].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._CashShopButton();
                }
                break;
            case "MK16":
                if (PlayerPrefs.GetInt("GOLD") >= 180)
                {
                    PlayerPrefs.SetInt("MK16", 1);
                    PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 180);

                    MainMenuManager.Instance.UpdateText();

                    assualtBuyButton[3].SetActive(false);
                    assualtEquipButton[4].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._GoldShopButton();
                }
                break;

            case "S32A":
                if (PlayerPrefs.GetInt("CASH") >= 2500)
                {
                    PlayerPrefs.SetInt("S32A", 1);
                    PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 2500);

                    MainMenuManager.Instance.UpdateText();

                    sniperBuyButton[0].SetActive(false);
                    sniperEquipButton[1].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._CashShopButton();
                }
                break;
            case "KSR29":
                if (PlayerPrefs.GetInt("GOLD") >= 150)
                {
                    PlayerPrefs.SetInt("KSR29", 1);
                    PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 150);

                    MainMenuManager.Instance.UpdateText();

                    sniperBuyButton[1].SetActive(false);
                    sniperEquipButton[2].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._GoldShopButton();
                }
                break;
            case "DragonOv":
                if (PlayerPrefs.GetInt("CASH") >= 4000)
                {
                    PlayerPrefs.SetInt("DragonOv", 1);
                    PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 4000);

                    MainMenuManager.Instance.UpdateText();

                    sniperBuyButton[2].SetActive(false);
                    sniperEquipButton[3].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._CashShopButton();
                }
                break;
            case "MSR":
                if (PlayerPrefs.GetInt("GOLD") >= 220)
                {
                    PlayerPrefs.SetInt("MSR", 1);
                    PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 220);

                    MainMenuManager.Instance.UpdateText();

                    sniperBuyButton[3].SetActive(false);
                    sniperEquipButton[4].SetActive(true);
                }
                else
                {
                    MainMenuManager.Instance._GoldShopButton();
                }
                break;
        }
    }

    /// <summary>
    /// Reads no ownership flag. It records the name under the primary or secondary key and moves
    /// the equipped marker to match. These are the same keys InitWeapons reads back on the next
    /// enable.
    /// </summary>
    public void _EquipButton(string weaponName)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();

        switch (weaponName)
        {
            // The five assault names write PRIMARYEQUIPPEDWEAPON and the five sniper names write
            // SECONDARYEQUIPPEDWEAPON. Any other name changes nothing.
            case "MP5":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[0].SetActive(true);
                PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
                break;
            case "AK47":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[1].SetActive(true);
                PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
                break;
            case "M4":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[2].SetActive(true);
                PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
                break;
            case "C46":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[3].SetActive(true);
                PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
                break;
            case "MK16":
                HideAllAssualtEquippedButtons();
                assualtEquippedButton[4].SetActive(true);
                PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
                break;
            case "AS50":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[0].SetActive(true);
                PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
                break;
            case "S32A":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[1].SetActive(true);
                PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
                break;
            case "KSR29":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[2].SetActive(true);
                PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
                break;
            case "DragonOv":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[3].SetActive(true);
                PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
                break;
            case "MSR":
                HideAllSniperEquippedButtons();
                sniperEquippedButton[4].SetActive(true);
                PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
                break;
        }
    }

    /// <summary>
    /// This overload uses separate keys from the string version. Numbers 1 to 5 store themselves
    /// under PRIMARYWEAPON and 6 to 10 under SECONDARYWEAPON. For example, 7 stores 7 as
    /// SECONDARYWEAPON. Any other number stores nothing, and no button or sound changes.
    /// </summary>
    public void _EquipButton(int weaponNumber)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        switch (weaponNumber)
        {
            case 1:
                PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
                break;
            case 2:
                PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
                break;
            case 3:
                PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
                break;
            case 4:
                PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
                break;
            case 5:
                PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
                break;
            case 6:
                PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
                break;
            case 7:
                PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
                break;
            case 8:
                PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
                break;
            case 9:
                PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
                break;
            case 10:
                PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
                break;
        }
    }

    /// <summary>
    /// Costs 120 GOLD. It adds 10 grenades and 10 health kits and sets the AK47 and S32A flags. For
    /// example, with GOLD 150 and GRENADE 2, the results are GRENADE 12 and GOLD 30. Buying again
    /// adds the items again, while the flags stay at 1.
    /// </summary>
    public void _BuyElitePackageButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();

        if (PlayerPrefs.GetInt("GOLD") >= 120)
        {
            PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 10);
            PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 10);
            PlayerPrefs.SetInt("AK47", 1);
            PlayerPrefs.SetInt("S32A", 1);
            // Must run after both flags are set so their buy buttons turn into equip buttons. The
            // GOLD deduction after it does not affect the buttons.
            InitWeapons();

            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 120);
            MainMenuManager.Instance.UpdateText();
        }
        else
        {
            MainMenuManager.Instance._GoldShopButton();
        }
    }

    /// <summary>
    /// Costs 300 GOLD. It adds 30 grenades and 30 health kits and unlocks C46 and MSR in the same
    /// flag-then-refresh order as the elite package.
    /// </summary>
    public void _BuyLuxuryPackageButton()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        MusicController.Instance.PlayButtonSound();

        if (PlayerPrefs.GetInt("GOLD") >= 300)
        {
            PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 30);
            PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 30);
            PlayerPrefs.SetInt("C46", 1);
            PlayerPrefs.SetInt("MSR", 1);
            // C46 maps to assualtBuyButton[2] and MSR to sniperBuyButton[3], and both are hidden
            // by this refresh.
            InitWeapons();

            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 300);
            MainMenuManager.Instance.UpdateText();
        }
        else
        {
            MainMenuManager.Instance._GoldShopButton();
        }
    }

    /// <summary>
    /// The activity calls this once the MK16 is bought. It stores the MK16 flag, then refreshes
    /// the buttons from PlayerPrefs.
    /// </summary>
    public void PurchaseUnlockMK16()
    {
        // Makes the same activity call as the UI handlers before any state changes.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        // No currency is read or spent here. The flag has to be written before InitWeapons runs,
        // because the refresh reads it back.
        PlayerPrefs.SetInt("MK16", 1);
        InitWeapons();
    }

    /// <summary>
    /// Like PurchaseUnlockMK16, this stores the DragonOv flag before it refreshes the buttons.
    /// </summary>
    public void PurchaseUnlockDragonOv()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call("ChaPing");
        }

        // DragonOv drives sniperBuyButton[2] and sniperEquipButton[3] through the refresh that
        // follows.
        PlayerPrefs.SetInt("DragonOv", 1);
        InitWeapons();
    }
}
