/*
 * Drives the main menu as a small state machine. The public button methods only assign State. The
 * setter ignores a repeat of the current value. Otherwise it mirrors the value into the static
 * CurrentState, notifies OnStateChanged subscribers, hides all three panels, then shows the panel
 * for the new state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public enum MenuState
{
    ChooseLevel,
    Character,
    Settings,
    Shop,
    Exit
}

public class MenuController : MonoBehaviour {
    [Header("Menus")]
    public GameObject CharacterPanel;
    public GameObject ChooseLevelPanel;
    public GameObject SettingsPanel;

    /// <summary>
    /// Starts as an empty lambda, so invoking it needs no null check when nothing has subscribed.
    /// </summary>
    public static Action<MenuState> OnStateChanged = (MenuState a) =>
    {
    };

    /// <summary>
    /// A static copy of the last state, readable without a reference to the menu.
    /// </summary>
    public static MenuState CurrentState;
    /// <summary>
    /// Each menu starts at ChooseLevel, so Start's Character always sets the panels, also after
    /// a reload; the setter compares against it.
    /// </summary>
    MenuState state;

    //Store current state
    public MenuState State
    {
        get
        {
            return state;
        }
        private set
        {
            // Assigning the current value does nothing, so pressing the same button twice neither
            // re-notifies nor rebuilds the panels.
            if (state != value)
            {
                state = value;
                CurrentState = state;
                //Call all subscribers
                OnStateChanged(state);

                //Disable all panel in the menu
                disableAllElements();
                
                switch (state)
                {
                    case MenuState.ChooseLevel:
                        chooseLevelMenu();
                        break;
                    case MenuState.Character:
                        characterMenu();
                        break;
                    case MenuState.Settings:
                        settingsMenu();
                        break;
                    case MenuState.Shop:
                        shop();
                        break;
                    case MenuState.Exit:
                        shop();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    // Use this for initialization
    void Start () {
        // Differs from the default ChooseLevel, so every load shows the character panel.
        State = MenuState.Character;
    }

    void disableAllElements()
    {
        // Each panel is optional; unassigned ones are skipped.
        if (CharacterPanel)
        {
            CharacterPanel.SetActive(false);
        }
        if (ChooseLevelPanel)
        {
            ChooseLevelPanel.SetActive(false);
        }
        if (SettingsPanel)
        {
            SettingsPanel.SetActive(false);
        }
    }
    
    #region buttons and events
    //Call some function from UI components
    public void CharacterMenu()
    {
        State = MenuState.Character;
    }

    void characterMenu()
    {
        if (CharacterPanel)
        {
            CharacterPanel.SetActive(true);
        }
    }


    public void Settings()
    {
        State = MenuState.Settings;
    }

    void settingsMenu()
    {
        if (SettingsPanel)
        {
            SettingsPanel.SetActive(true);
        }
    }

    public void ChooseLevel()
    {
        State = MenuState.ChooseLevel;
    }

    void chooseLevelMenu()
    {
        if (ChooseLevelPanel)
        {
            ChooseLevelPanel.SetActive(true);
        }
    }

    public void Shop()
    {
        State = MenuState.Shop;
    }

    void shop()
    {
    }
    public void Exit()
    {
        State = MenuState.Exit;
    }

    void exit()
    {
    }
    #endregion
}
