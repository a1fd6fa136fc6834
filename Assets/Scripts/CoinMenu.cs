using UnityEngine;

// The different states a Coin Menu can be in.
public enum CoinMenuState
{
    // The menu is not displayed.
    NO_DISPLAY,
    
    // Main Menu within the turn.
    MAIN_MENU,
    
    // Transition From Main Menu to Game.
    FOG2GAME,
    
    // Transition From Game To Main Menu.
    GAME2FOG,
    
    // The Main Menu or Game with the user logged out.
    LOGGED_OUT,
    
    // Menu when it is not currently the users turn.
    LOCKED
}
