/// <summary>
/// The order follows BabyAnimationController.lips, which is indexed by these values.
/// </summary>
public enum LipAnim {
    Normal,
    Smile,
    MouthOpen,
    Crying
}
