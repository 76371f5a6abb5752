/*
 * Holds the game's shared static state: currency, scores, level progress, prop counts and
 * per-session counters that GetData flattens into one report string. AddGold, MinusGold and
 * SetMaxScore change a value and write it straight to PlayerPrefs.
 */
using UnityEngine;

public class GameData : MonoBehaviour{
	public static int Star=0;
	public static int AnimalIndex;
	public static int LoginDay = 1;
	public static string DayString="1/1/1970";
	public static int DayCount=-1;

	public static bool IsBgSoundPlay = true;
	
	public static int gold=100;
	public static int maxScore=0;
	public static int score=0;

	public static int Level=1;		//当前关卡
	public static int MaxLevel=1;	//最高关卡
	
	public static string url="https://play.google.com/store/apps/details?id=com.example.puzzlegame";
	
	public static bool IsAD=false;

	public static bool IsIntenet=true;
    public static string OldData = string.Empty;
	public static string APPID="s6";
	public static string UID= string.Empty;
	
	/*---- 网络数据 ---*/
	public static int DJCZ = 0;       // 锤子 
	public static int CZCount = 2;

	public static int DJSL = 0;       // 加时 
	public static int SLCount = 3;

	public static int DJSX = 0;       // 刷新
	public static int SXCount = 2;

	public static int DJQH = 0;       // 强换
	public static int YHCount = 2;

	public static int DJFH = 0;       // 复活

	public static int FF1 = 0;
	public static int FF2 = 0;
	public static int FF3 = 0;
	
	public static int T = 0; // 时长
	public static int M = 0;
	public static int O = 0; // 输
	
	public static string L = Application.systemLanguage.ToString();       // 语言
	public static string E = string.Empty;       // 每关分数
	public static string P = "安卓";       // 平台
	public static string B = string.Empty;       // 开始时间
	public static string Q = "2";
	/*---------------*/

	public static int State=1;	//1正常游戏 2界面 3GameOver

	private static int AddGold(int g)
	{
		gold+=g;
		PlayerPrefs.SetInt("Gold",gold);
		PlayerPrefs.Save();
		return gold;
	}
	/// <summary>
	/// Returns false after deducting and true when gold is short, leaving gold unchanged; the
	/// balance is saved in both cases.
	/// </summary>
	private static bool MinusGold(int g)
	{
		bool b=true;
		if (gold>=g)
		{
			gold-=g;
			b= false;
		}
		PlayerPrefs.SetInt("Gold",gold);
		PlayerPrefs.Save();
		return b;
	}
	/// <summary>
	/// Keeps the highest score seen, e.g. maxScore 50 with s 30 stays 50, and saves it on every
	/// call.
	/// </summary>
	public static int SetMaxScore(int  s)
	{
		if (s>maxScore)
			maxScore=s;
		PlayerPrefs.SetInt("MaxScore",maxScore);
		PlayerPrefs.Save();
		
		return maxScore;
	}
	
	   
	/* ----- 生成数据 -------*/

	public static string GetData(){
		Debug.Log(B);
		// B must parse as a date; GameScreen sets it once per session to the start time, so T is
		// whole seconds since the first level began.
		T = (int)(System.DateTime.Now - System.DateTime.Parse(B)).TotalSeconds;
		// Scores are joined with '~', e.g. E "120" and score 80 give "120~80".
		if (E == string.Empty)
		{
			E = score.ToString();
		}else{
			E = E+"~"+score.ToString();
		}
		string re = "DJ锤子:"+DJCZ+",DJ沙漏:"+DJSL+",DJ刷新:"+DJSX+",DJ强制交换:"+DJQH+
			",DJ复活:"+DJFH+",FF1:"+FF1+",FF2:"+FF2+",FF3:"+FF3+",S:"+maxScore+",T:"+T+
				",M:"+M+",O:"+O+",L:"+L+",E:"+E+",P:"+P+",AID:"+APPID+",B:"+B+",Q:"+Q;
		
		// The prop and loss counters and E restart from zero after each report, while B, T and
		// maxScore carry on.
		FF1= FF2= FF3= DJFH= DJQH= DJSX= DJSL= DJCZ=M=O= 0;
		E = string.Empty;
		return re;
	}
	
}
