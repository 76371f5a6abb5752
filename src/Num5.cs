/// <summary>
/// Adds nothing to Num; Scenes uses it for the level number.
/// </summary>
public class Num5 : Num {
}
