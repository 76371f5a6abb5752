/// <summary>
/// Adds nothing to Num; the score prefab carries it so its copies can be counted.
/// </summary>
public class Num7 : Num {
}
