/// <summary>
/// A number display whose SetText only passes the string on to SetText2.
/// </summary>
public class Num3 : Num {

	public void SetText(string s)
	{
		SetText2(s);
	}
}
