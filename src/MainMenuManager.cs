/*
 * Drives the main menu scene by showing one of thirteen panels at a time and mirroring the CASH,
 * GOLD and ENERGY totals stored in PlayerPrefs into three labels. Start counts launches to open a
 * bundle offer now and then, seeds default progress on a fresh install, applies the stored music
 * and sound settings, and copies any PREVIOUS-prefixed weapon keys back over the live ones. Most
 * button handlers first call a named method on the current Android activity through Unity's Java
 * bridge, then play a sound through MusicController and either switch panels or add to a stored
 * total followed by UpdateText. The energy shop opens on top of the active panel, pausing that
 * panel's manager, and the back handlers re-enable whichever manager sits under the closing shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake to the first instance that wakes. The bundle and reward handlers below refresh
	/// the labels through it.
	/// </summary>
	public static MainMenuManager Instance;
	/// <summary>
	/// Found by name in Awake. A GameObject named BackgroundMusic with an AudioSource has to be in
	/// the scene, or the chained GetComponent call throws on the null result.
	/// </summary>
	private AudioSource backgroundMusic;
	/// <summary>
	/// ShowPanel deactivates every panel from here through levelSelectionPanel with no null check,
	/// so each of them must be assigned.
	/// </summary>
	public GameObject firstTimePanel;
	public GameObject mainMenuPanel;
	public GameObject settingPanel;
	public GameObject quitPanel;
	public GameObject cashShopPanel;
	public GameObject goldShopPanel;
	public GameObject energyShopPanel;
	public GameObject weaponShopPanel;
	public GameObject weaponUpgradePanel;
	public GameObject missionSelectionPanel;
	public GameObject dailyRewardPanel;
	public GameObject spinWheelPanel;
	public GameObject levelSelectionPanel;
	[Space]
	public GameObject megaPackPanel;
	/// <summary>
	/// Hidden while the energy shop or the bundle offer is open, and shown again when they close or
	/// the player returns to the main menu.
	/// </summary>
	public GameObject character;
	[Space]
	public GameObject musicOFFButton;
	public GameObject soundOFFButton;
	[Space]
	public Text cashText;
	public Text goldText;
	public Text energyText;
	[Space]
	[HideInInspector]
	public bool freeCash = false;
	[HideInInspector]
	public bool freeGold = false;
	[HideInInspector]
	public bool freeEnergy = false;

	void Awake ()
	{
		// A second copy destroys its own GameObject and leaves the first one in Instance.
		if(Instance != null)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
		}
		
		backgroundMusic = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
	}

	void Start () 
	{
        // Asks the current activity to run its Banner method. The Java bridge exists only in an
        // Android player.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("Banner");
            }
        }
		// Launch counter. A missing COUNT key reads as 0, so the first launch stores 1. On the
		// launch that makes it 11, the offer opens if either the MK16 or the DragonOv key is still
		// 0, and COUNT is stored as 0, so it can fire again eleven launches later. Once both keys
		// are nonzero, COUNT is no longer reset and keeps growing.
		int count = PlayerPrefs.GetInt("COUNT") + 1;
		PlayerPrefs.SetInt("COUNT", count);
		if(PlayerPrefs.GetInt("COUNT").Equals(11))
		{
				if(PlayerPrefs.GetInt("MK16").Equals(0) || PlayerPrefs.GetInt("DragonOv").Equals(0))
				{
					PlayerPrefs.SetInt("COUNT", 0);
					character.SetActive(false);
					megaPackPanel.SetActive(true);
				}
		}
		
		// A one-shot flag. It is cleared before use, so only the next start of this scene opens
		// level selection instead of the main menu.
		if(PlayerPrefs.GetInt("NEXTBUTTONPRESSED").Equals(1))
		{
			PlayerPrefs.SetInt("NEXTBUTTONPRESSED", 0);
			ShowPanel(levelSelectionPanel);
		}
		else
		{
			ShowPanel(mainMenuPanel);
		}

		UpdateText();

		// A fresh install has no FIRSTTIME key, which reads as 0. Defaults are then seeded once:
		// music and sound on, MP5 and AS50 equipped with indices 1 and 6, and starting levels for
		// every listed weapon. This runs after the panel choice above, so firstTimePanel replaces
		// that panel.
		if(PlayerPrefs.GetInt("FIRSTTIME").Equals(0))
		{
			PlayerPrefs.SetInt("FIRSTTIME", 1);

			PlayerPrefs.SetInt("MUSIC", 1);
			PlayerPrefs.SetInt("SOUND", 1);

			PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", "MP5");
			PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", "AS50");

			PlayerPrefs.SetInt("PRIMARYWEAPON", 1);
			PlayerPrefs.SetInt("SECONDARYWEAPON", 6);

			// The first five weapons start with burst level 0. Every weapon from AS50 on starts
			// with burst level 1.
			PlayerPrefs.SetInt("MP5DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("MP5BURSTLEVEL" ,0);
			PlayerPrefs.SetInt("MP5BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("MP5RANGELEVEL" ,1);

			PlayerPrefs.SetInt("AK47DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("AK47BURSTLEVEL" ,0);
			PlayerPrefs.SetInt("AK47BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("AK47RANGELEVEL" ,1);

			PlayerPrefs.SetInt("M4DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("M4BURSTLEVEL" ,0);
			PlayerPrefs.SetInt("M4BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("M4RANGELEVEL" ,1);

			PlayerPrefs.SetInt("C46DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("C46BURSTLEVEL" ,0);
			PlayerPrefs.SetInt("C46BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("C46RANGELEVEL" ,1);

			PlayerPrefs.SetInt("MK16DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("MK16BURSTLEVEL" ,0);
			PlayerPrefs.SetInt("MK16BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("MK16RANGELEVEL" ,1);

			PlayerPrefs.SetInt("AS50DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("AS50BURSTLEVEL" ,1);
			PlayerPrefs.SetInt("AS50BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("AS50RANGELEVEL" ,1);

			PlayerPrefs.SetInt("S32ADAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("S32ABURSTLEVEL" ,1);
			PlayerPrefs.SetInt("S32ABULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("S32ARANGELEVEL" ,1);

			PlayerPrefs.SetInt("KSR29DAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("KSR29BURSTLEVEL" ,1);
			PlayerPrefs.SetInt("KSR29BULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("KSR29RANGELEVEL" ,1);

			PlayerPrefs.SetInt("DragonOvDAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("DragonOvBURSTLEVEL" ,1);
			PlayerPrefs.SetInt("DragonOvBULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("DragonOvRANGELEVEL" ,1);

			PlayerPrefs.SetInt("MSRDAMAGELEVEL" ,1);
			PlayerPrefs.SetInt("MSRBURSTLEVEL" ,1);
			PlayerPrefs.SetInt("MSRBULLETSLEVEL" ,1);
			PlayerPrefs.SetInt("MSRRANGELEVEL" ,1);

			// Stays up until _CollectFirstTimeRewardButton switches back to the main menu.
			ShowPanel(firstTimePanel);
		}

		// Runs after the seeding, so a fresh install always starts unmuted. Only music acts on
		// audio here. Sound is just mirrored on its button.
		if(PlayerPrefs.GetInt("MUSIC").Equals(1))
		{
			musicOFFButton.SetActive(false);
			backgroundMusic.mute = false;
		}
		else
		{
			musicOFFButton.SetActive(true);
			backgroundMusic.mute = true;
		}

		if(PlayerPrefs.GetInt("SOUND").Equals(1))
		{
			soundOFFButton.SetActive(false);
		}		
		else
		{
			soundOFFButton.SetActive(true);
		}

		// Each PREVIOUS key that exists is copied over its live key and then deleted. The restore
		// therefore happens once for each time the key is written.
		if(PlayerPrefs.HasKey("PREVIOUSPRIMARYEQUIPPEDWEAPON"))
		{
			PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", PlayerPrefs.GetString("PREVIOUSPRIMARYEQUIPPEDWEAPON"));
			PlayerPrefs.DeleteKey("PREVIOUSPRIMARYEQUIPPEDWEAPON");
		}		

		if(PlayerPrefs.HasKey("PREVIOUSPRIMARYWEAPON"))
		{
			PlayerPrefs.SetInt("PRIMARYWEAPON", PlayerPrefs.GetInt("PREVIOUSPRIMARYWEAPON"));
			PlayerPrefs.DeleteKey("PREVIOUSPRIMARYWEAPON");
		}

		if(PlayerPrefs.HasKey("PREVIOUSSECONDARYEQUIPPEDWEAPON"))
		{
			PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", PlayerPrefs.GetString("PREVIOUSSECONDARYEQUIPPEDWEAPON"));
			PlayerPrefs.DeleteKey("PREVIOUSSECONDARYEQUIPPEDWEAPON");
		}

		if(PlayerPrefs.HasKey("PREVIOUSSECONDARYWEAPON"))
		{
			PlayerPrefs.SetInt("SECONDARYWEAPON", PlayerPrefs.GetInt("PREVIOUSSECONDARYWEAPON"));
			PlayerPrefs.DeleteKey("PREVIOUSSECONDARYWEAPON");
		}
	}

	/// <summary>
	/// Turns off every managed panel and then turns on panelToShow, so exactly one of the thirteen
	/// stays on. megaPackPanel and character are left as they are.
	/// </summary>
	void ShowPanel (GameObject panelToShow)
	{
		// Show the requested panel
		mainMenuPanel.SetActive(false);
		firstTimePanel.SetActive(false);
		settingPanel.SetActive(false);
		quitPanel.SetActive(false);
		cashShopPanel.SetActive(false);
		goldShopPanel.SetActive(false);
		energyShopPanel.SetActive(false);
		weaponShopPanel.SetActive(false);
		dailyRewardPanel.SetActive(false);
		spinWheelPanel.SetActive(false);
		levelSelectionPanel.SetActive(false);
		weaponUpgradePanel.SetActive(false);
		missionSelectionPanel.SetActive(false);

		panelToShow.SetActive(true);
	}

	/// <summary>
	/// Missing keys display as 0. Call this after any change to CASH, GOLD or ENERGY, or the labels
	/// fall out of step with storage.
	/// </summary>
	public void UpdateText()
	{
		cashText.text = PlayerPrefs.GetInt("CASH").ToString();
		goldText.text = PlayerPrefs.GetInt("GOLD").ToString();
		energyText.text = PlayerPrefs.GetInt("ENERGY").ToString();
	}

	// This function is called when the CollectFirstTimeRewardButton is pressed
	public void _CollectFirstTimeRewardButton ()
	{
        // Calls the activity, plays the bonus sound, returns to the main menu, and then adds the
        // starter grant of 200 cash, 20 gold, 5 grenades, 5 health kits and 80 energy. For
        // example, on a fresh save CASH goes from a missing key (0) to 200.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayBonusSound();
		ShowPanel(mainMenuPanel);

		PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 200);
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
		PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 5);
		PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 5);
		PlayerPrefs.SetInt("ENERGY", PlayerPrefs.GetInt("ENERGY") + 80);

		UpdateText();
	}

	// This function is called when the PlayButton is pressed
	public void _PlayButton ()
	{
        // Calls the activity, plays the click sound, then switches to level selection.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		ShowPanel(levelSelectionPanel);
	}

	public void _RateButton()
	{
		// Builds the store page address from this app's own identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void _ShareButton()
	{
	}

	public void _MoreButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}
	 
	// This function is called when the SettingButton is pressed
	public void _SettingButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		ShowPanel(settingPanel);
	}

	// This function is called when the MusicButton is pressed
	public void _MusicButton (GameObject musicOFFButton)
	{
		// If the passed OFF button is hidden, music turns off: MUSIC becomes 0, the button shows
		// and the AudioSource is muted. Otherwise all three go back. The parameter shadows the
		// field of the same name.
		MusicController.Instance.PlayButtonSound();

		if(!musicOFFButton.activeSelf)
		{
			PlayerPrefs.SetInt("MUSIC", 0);
			musicOFFButton.SetActive(true);
			backgroundMusic.mute = true;
		}
		else
		{
			PlayerPrefs.SetInt("MUSIC", 1);
			musicOFFButton.SetActive(false);
			backgroundMusic.mute = false;
		}
	}

	// This function is called when the SoundButton is pressed
	public void _SoundButton (GameObject soundOFFButton)
	{
		// Same flip as the music toggle, but it only stores SOUND and the button state. The click
		// sound plays after the setting changes.
		if(!soundOFFButton.activeSelf)
		{
			PlayerPrefs.SetInt("SOUND", 0);
			soundOFFButton.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("SOUND", 1);
			soundOFFButton.SetActive(false);
		}

		MusicController.Instance.PlayButtonSound();
	}

	// This function is called when the PrivacyButton is pressed
	public void _PrivacyButton()
	{
		Application.OpenURL("https://privacy.example/privacy-policy/");
	}

	// This function is called when the QuitButton is pressed
	public void _QuitButton ()
	{
        // Leaves quitting to the activity's END method. It neither shows quitPanel nor calls
        // Application.Quit. _YesButton quits directly.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("END");
            }
        }
	}

	// This function is called when the YesButton is pressed
	public void _YesButton ()
	{
		Application.Quit();
	}

	// This function is called when the CashShopButton is pressed
	public void _CashShopButton ()
	{
        // Opening this shop is left entirely to the activity's CashShop method. Unlike
        // _EnergyShopButton, no panel or manager changes happen here.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("CashShop");
            }
        }
	}

	// This function is called when the GoldShopButton is pressed
	public void _GoldShopButton ()
	{
        // Also reached from _BuyEnergyButton when the player has too little gold. In that case the
        // energy shop stays open underneath.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("GoldShop");
            }
        }
	}

	// This function is called when the EnergyShopButton is pressed
	public void _EnergyShopButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
        // The energy shop opens on top of the current panel instead of through ShowPanel. The
        // manager of whichever full panel is active is paused so it stops running underneath. Each
        // of those panels must carry the named manager component.
        if (weaponShopPanel.activeInHierarchy)
		{
			weaponShopPanel.GetComponent<WeaponShopManager>().enabled = false;
		}
		if (weaponUpgradePanel.activeInHierarchy)
		{
			weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = false;
		}
		if (missionSelectionPanel.activeInHierarchy)
		{
			missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = false;
		}
		
		character.SetActive(false);
		energyShopPanel.SetActive(true);
	}

	// This function is called when the BackFromCashShopButton is pressed
	public void _BackFromCashShopButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }

        // The character reappears only when the main menu is the panel under the shop.
        if (mainMenuPanel.activeInHierarchy) 
		{
			character.SetActive(true);
		}
		if (weaponShopPanel.activeInHierarchy)
		{
			weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
		}
		if (weaponUpgradePanel.activeInHierarchy)
		{
			weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
		}
		if(missionSelectionPanel.activeInHierarchy)
		{
			missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
		}

		cashShopPanel.SetActive(false);
	}

	// This function is called when the BackFromGoldShopButton is pressed
	public void _BackFromGoldShopButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
		if (mainMenuPanel.activeInHierarchy) 
		{
			character.SetActive(true);
		}
		if (weaponShopPanel.activeInHierarchy)
		{
			weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
		}
		if (weaponUpgradePanel.activeInHierarchy)
		{
			weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
		}
		if(missionSelectionPanel.activeInHierarchy)
		{
			missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
		}

		// Also hides the energy shop. Returning from a gold shop that _BuyEnergyButton opened for
		// lack of gold therefore closes both.
		goldShopPanel.SetActive(false);
		energyShopPanel.SetActive(false);
	}

	// This function is called when the BackFromEnergyShopButton is pressed
	public void _BackFromEnergyShopButton ()
	{
		// Makes no activity call and plays no sound, unlike the other back handlers.
		// _BuyEnergyButton calls it directly.
		if (mainMenuPanel.activeInHierarchy) 
		{
			character.SetActive(true);
		}
		if (weaponShopPanel.activeInHierarchy)
		{
			weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
		}
		if (weaponUpgradePanel.activeInHierarchy)
		{
			weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
		}
		if(missionSelectionPanel.activeInHierarchy)
		{
			missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
		}

		energyShopPanel.SetActive(false);
	}

	public void _WeaponShopButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Calls the activity, plays the click sound, then switches to the weapon shop.
		ShowPanel(weaponShopPanel);
	}

	public void _DailyBonusButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Calls the activity, plays the click sound, then switches to the daily reward panel.
		ShowPanel(dailyRewardPanel);
	}

	public void _SpinWheelButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Calls the activity, plays the click sound, then switches to the spin wheel.
		ShowPanel(spinWheelPanel);
	}

	public void _BackToMainMenu ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        // Unlike the shop back handlers, this shows the character without checking which panel is
        // active.
        character.SetActive(true);
		ShowPanel(mainMenuPanel);
	}

	public void _FreeCashButton ()
	{
		MusicController.Instance.PlayButtonSound();
		// Only sets the flag. No currency is granted here.
		freeCash = true;
	}
	public void _FreeGoldButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Sets freeGold after the activity call and the click sound.
		freeGold = true;
		int isPremium = PlayerPrefs.GetInt("ADSUNLOCK");
	}
	public void _FreeEnergyButton ()
	{
		MusicController.Instance.PlayButtonSound();
		freeEnergy = true;
	}
	public void _BuyEnergyButton ()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        // Swaps 15 gold for 50 energy. For example, GOLD 20 and ENERGY 10 become 5 and 60, then
        // the shop closes and the main menu shows. With 14 gold or less, nothing is charged and
        // the gold shop route is taken.
        if (PlayerPrefs.GetInt("GOLD") >= 15)
		{
			MusicController.Instance.PlayBonusSound();
			PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 15);
			PlayerPrefs.SetInt("ENERGY", PlayerPrefs.GetInt("ENERGY") + 50);
			UpdateText();
			// Closing the energy shop enables the manager that opening it disabled. _BackToMainMenu
			// then shows the character again and switches to the main menu.
			_BackFromEnergyShopButton();
			_BackToMainMenu();
		}
		else
		{
			_GoldShopButton();
		}
	}

	public void _CloseMegaPackPanel()
	{
		// Undoes what Start did when it opened the offer.
		megaPackPanel.SetActive(false);
		character.SetActive(true);
	}

	public void _CashBundle01()
	{

        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        // Adds 10000 cash right after the activity call, then refreshes the labels through
        // Instance.
        print("购买10000");
		MusicController.Instance.PlayButtonSound();
		
		PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 10000);
		Instance.UpdateText();
	}
	public void _CashBundle02()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        print("购买15000");
		MusicController.Instance.PlayButtonSound();
		// Same steps as _CashBundle01, with 15000 cash.
		PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 15000);
		Instance.UpdateText();
	}
	public void _CashBundle03()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }

        print("购买20000");
		MusicController.Instance.PlayButtonSound();
		// Same steps as _CashBundle01, with 20000 cash.
		PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 20000);
		Instance.UpdateText();
	}
	public void _GoldBundle01()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Adds 200 gold after the activity call and the click sound.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 200);
		Instance.UpdateText();
	}
	public void _GoldBundle02()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Same steps as _GoldBundle01, with 300 gold.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 300);
		Instance.UpdateText();
	}
	public void _GoldBundle03()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        MusicController.Instance.PlayButtonSound();
		// Same steps as _GoldBundle01, with 500 gold.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 500);
		Instance.UpdateText();
	}
	public void _UnlockAllLevels()
	{
		// Only plays the click sound. No level data changes here.
		MusicController.Instance.PlayButtonSound();
	}

	public void _MegaPack()
	{
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ChaPing");
            }
        }
        // Grants nothing and leaves megaPackPanel open. It only makes the activity call and plays
        // the click sound.
        MusicController.Instance.PlayButtonSound();
	}
	public void CashActcall()
	{
		print("看视频得现金");
		MusicController.Instance.PlayButtonSound();
		// Sets freeCash like _FreeCashButton.
		freeCash = true;
		int isPremium = PlayerPrefs.GetInt("ADSUNLOCK");
	}
	public void FreeEnergyActcall()
	{
		MusicController.Instance.PlayButtonSound();
		// Sets freeEnergy, the same as _FreeEnergyButton.
		freeEnergy = true;
		int isPremium = PlayerPrefs.GetInt("ADSUNLOCK");
	}
	public void MoreGame()
	{
		print("更多游戏");
        // Hands off to the activity's MoreGame method. It plays no sound, unlike most handlers,
        // and does not use the store link that _MoreButton opens.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("MoreGame");
            }
        }
    }
	public void GoldShopActcall()
	{
		MusicController.Instance.PlayButtonSound();
		MusicController.Instance.PlayButtonSound();
		// Adds 200 gold, the amount _GoldBundle01 grants, without an activity call.
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 200);
		Instance.UpdateText();
	}
	public void CashShopActcall()
	{
        MusicController.Instance.PlayButtonSound();
        MusicController.Instance.PlayButtonSound();
        // Adds 10000 cash, the amount _CashBundle01 grants, without an activity call.
        PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 10000);
        Instance.UpdateText();
	}
}
