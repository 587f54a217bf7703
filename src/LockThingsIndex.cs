/// <summary>
/// Task indices into the level's unlockScene.IsWorkDone.
/// </summary>
public class LockThingsIndex {

    // The wardrobe level.
    public const int lockShirts = 0;
    public const int lockPants = 1;
    public const int lockHats = 2;
    // The care level.
    public const int lockPacifier = 0;
    public const int lockToys = 1;
}
