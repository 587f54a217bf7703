/// <summary>
/// Sound keys that SoundManager.Play matches against its assigned SoundItem entries.
/// </summary>
public enum SoundName {
    BGM_Main_Menu,
    BGM_Level_Selection,
    BGM_Game_Play,
    babbyGiggle,
    babyCry,
    breath,
    achievement
}
