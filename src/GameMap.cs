/*
 * Drives the level-select map. It loads unlocked levels and their scores from PlayerPrefs into the
 * static MapLevel list, scrolls parallax layers by vertical drag with a short glide after release,
 * and marks level buttons as open. SetMapData is called from the game scene to record a result and
 * reloads the list through GetMapData. On a new day it also opens the daily login panel, whose
 * ShowLQ grants props by GameData.LoginDay.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameMap : MonoBehaviour {

	private const float MaxTweenTime = 0.5f;
	
	public GameObject[] Layers;
	public float[] Offsets;
	public UnityEngine.UI.Image[] m_LQS;
	private int count;
	
	public GameObject Login;
	
	private float location;
	private bool dragged = false;
	private float lastTouch;
	private float dragOffset;
	private float touchToPos;
	private bool tweened = false;
	private float tweenTime;
	
	public UnityEngine.UI.Image SelectBtn;

	/// <summary>
	/// 用来存放所有关卡数据
	/// </summary>
	private static ArrayList MapLevel;
	
	private void Start()
	{
		// Runs when a day has passed since the saved DayString or DayCount is positive; today's
		// date is then stored, so the panel opens once per day.
		if((System.DateTime.Now-System.DateTime.Parse(GameData.DayString)).Days>0 || GameData.DayCount>0)
		{
			GameData.DayCount=-1;
			PlayerPrefs.SetString("DayString",System.DateTime.Now.ToString("d"));
			GameData.DayString=System.DateTime.Now.ToString("d");
			ShowLoginPage ();
		}
		
		MapLevel = new ArrayList ();
		GetMapData ();
		count = Layers.Length;
		
		for (int i = 0; i < count; i++)
		{
			if (i != 1)
				Layers[i].transform.localPosition = new Vector3(0,0,0);
		}
		
		dragged = false;
		tweened = false;
		
		touchToPos = ((1f / Screen.width) * Camera.main.orthographicSize*2f)*Camera.main.aspect; // 120m = (1 / 768) * 15 * 2 for an orthographic camera of size 15
		// Dividing by the first layer's travel and scaling by 100 turns one pixel of drag into a
		// change of the 0 to 1 location.
		touchToPos/=Math.Abs(Offsets[0]);
		touchToPos*=100f;
		
		// MapLevel.Count is the highest unlocked level, so the marker and the initial scroll go to
		// that button.
		SelectBtn.transform.position=GameObject.Find("Btn"+MapLevel.Count).transform.position+new Vector3(0,-.05f,0);
		
		SetPosition(GameObject.Find("Btn"+MapLevel.Count).transform.position.y*100/Offsets[0]);
		SetBtn ( );

	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			dragged = true;
			tweened = false;
			lastTouch = Input.mousePosition.y;
		}
		if (Input.GetMouseButtonUp(0)) {
			dragged = false;
			tweened = true;
			tweenTime = 0f;
		}
		
		if (dragged) {
			float newY = Input.mousePosition.y;
			dragOffset = lastTouch - newY;
			lastTouch = newY;
			
			dragOffset*=touchToPos;
			
			location += dragOffset;
			SetPosition(location);
		}
		else if (tweened) {
			tweenTime += Time.deltaTime;
			// After release the last frame's drag keeps moving the map and fades linearly to zero
			// over MaxTweenTime, e.g. a dragOffset of 0.02 adds 0.01 per frame at 0.25 seconds.
			if (tweenTime > MaxTweenTime)
				tweened = false;
			else {
				float offset = dragOffset * (1 - tweenTime/MaxTweenTime);
				
				location += offset;
				
				SetPosition(location);
			}
		}
	}
	
	private void SetPosition(float position) {
		// Clamping keeps location in 0 to 1, so neither drag nor glide scrolls past either end.
		location = Mathf.Clamp01(position);
		
		for (int i = 0; i < count; i++)
		{
			if(i!=1)
			{
				Layers[i].transform.localPosition = new Vector3(0,Offsets[i] * location*-1,0);
			}else
			{
				// Layer 1 sits at x 300 and moves the opposite way, starting 180 units up.
				Layers[i].transform.localPosition = new Vector3(300,Offsets[i] * location*1+180,0);
			}
		}
	}

    /// <summary>
    /// 设置关卡按钮状态
    /// </summary>
    private void SetBtn()
    {
        MapBtn[] btns = FindObjectsOfType<MapBtn>();

        foreach (MapBtn btn in btns)
        {
            // Button names are "Btn" followed by the 1-based level number.
            int level = Int32.Parse(btn.name.Substring(3));
            // Levels below the newest unlocked one show their stored value, the newest shows 0,
            // and higher levels are left as they are.
            if (level < MapLevel.Count)
            {
                btn.SetBtn(true, (int)MapLevel[level - 1]);
            }
            else if (level == MapLevel.Count)
            {
                btn.SetBtn(true, 0);
            }
        }

    }

    /// <summary>
    /// 加载该关卡
    /// </summary>
    /// <param name="btn">点击的关卡按钮</param>
    public void LoadGame(GameObject btn)
    {
        GameData.Level = Int32.Parse(btn.name.Substring(3));

        Application.LoadLevel("Game");

    }
    /// <summary>
    /// 获取玩家地图通关状态数据
    /// </summary>
    private static void GetMapData()
    {
        MapLevel.Clear();

        string s = "0-";
        // 如果从没玩过 则 默认开放第一关 PlayerPrefs

        if (PlayerPrefs.HasKey("MapData"))
        {
            s = PlayerPrefs.GetString("MapData");
        }
        string[] ss = s.Split('-');
        // Saved data ends with '-', so the last split piece is empty and skipped; the default "0-"
        // yields one entry, opening level 1.
        for (int i = 0; i < ss.Length - 1; i++)
        {
            MapLevel.Add(Int32.Parse(ss[i]));
        }

        GameData.MaxLevel = MapLevel.Count;

        PlayerPrefs.Save();
    }
    /// <summary>
    /// 设置玩家通关关卡状态
    /// </summary>
    /// <param name="level">关卡数</param>
    /// <param name="score">分数</param>
    public static void SetMapData(int level, int score)
    {
        if (level > MapLevel.Count)
        {
            // Only the level right after the last unlocked one can be added; a larger jump is
            // ignored without saving.
            if (level - 1 == MapLevel.Count)
            {
                MapLevel.Add(score);
            }
            else
            {
                return;
            }
        }
        else
        {
            if (score > (int)MapLevel[level - 1])
                MapLevel[level - 1] = score;
        }
        string s = string.Empty;
        // E.g. entries 3, 2, 1 are saved as "3-2-1-".
        foreach (object o in MapLevel)
        {
            s += o.ToString();
            s += "-";
        }
        PlayerPrefs.SetString("MapData", s);
        PlayerPrefs.Save();
        GetMapData();
    }
    
	public void BackHome(){
		Application.LoadLevel("BeginScene");
	}
	
	
	private void ShowLoginPage()
	{
		
		Login.SetActive(true);
		for (int i=0;i<m_LQS.Length;i++)
		{
			m_LQS[i].enabled=false;
		}

		// Marks the days already claimed; LoginDay counts from 1.
		for (int i=0;i<GameData.LoginDay-1;i++)
		{
			m_LQS[i].enabled=true;
		}
	}
	public void ShowLQ()
	{
		m_LQS[GameData.LoginDay-1].enabled=true;
		switch(GameData.LoginDay)
		{
		case 1:
			GameData.CZCount+=2;
			Umeng.GA.Bonus("锤子道具", 2, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;
		case 2:
			GameData.SXCount+=2;
			Umeng.GA.Bonus("刷新道具", 2, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;
		case 3:
			GameData.CZCount+=3;
			Umeng.GA.Bonus("锤子道具", 3, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;
		case 4:
			GameData.SLCount+=2;
			Umeng.GA.Bonus("加时道具", 2, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;		
		case 5:
			GameData.SXCount+=1;
			Umeng.GA.Bonus("刷新道具", 1, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;
		case 7:
			GameData.SXCount+=2;
			Umeng.GA.Bonus("刷新道具", 2, 0d, Umeng.GA.BonusSource.玩家赠送);
			// Day 7 sets LoginDay to 0 so the increment below restarts the cycle at day 1.
			GameData.LoginDay=0;
			break;
		case 6:
			GameData.YHCount+=2;
			Umeng.GA.Bonus("吸管道具", 2, 0d, Umeng.GA.BonusSource.玩家赠送);
			break;
		}

		GameData.LoginDay++;
		PlayerPrefs.SetInt("LoginDay",GameData.LoginDay);
		PlayerPrefs.SetInt("CZCount",GameData.CZCount);
		PlayerPrefs.SetInt("SLCount",GameData.SLCount);
		PlayerPrefs.SetInt("SXCount",GameData.SXCount);
		PlayerPrefs.SetInt("YHCount",GameData.YHCount);
		
		PlayerPrefs.Save();
		
		Invoke("HideLogin",0.5f);
	}
	private void HideLogin(){
		Login.SetActive(false);
	}
	

}
