/// <summary>
/// Scene-wide references that scripts register for each other.
/// </summary>
public class ProjectManager {

    public static ActiveThisInScene activeInScene;
    public static BabyAnimationController babe;
    public static SoundManager MFX;
}
