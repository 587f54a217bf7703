using UnityEngine;

/// <summary>
/// The game's state shared between scenes.
/// </summary>
public class AppController {

    public static int babyNumber;
    // 1-based: 1 is the first mother.
    public static int motherNumber = 1;
    public static bool chartBoostMainMenu;
    public static bool isDialogue;
    public static int sceneNo;
    // The high mark unlockScene saves, read back when the game starts.
    public static int scenePlayedCount = PlayerPrefs.GetInt("ScenePlayed");
    public static bool IsMusick = true;
}
