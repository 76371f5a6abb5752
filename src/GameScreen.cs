/*
 * Runs the play screen's countdown and its popups. Update drains allTime only while GameData.State
 * is 1; when it runs out, it pauses and slides in the save-me screen. SaveMeYes spends an
 * hourglass for ten more seconds, and SaveMeNo moves to game over with State 3. Each popup shows
 * the mask, slides in through MoveScreen and sets State 2 unless the game is already over, and
 * HideScreen reverses that.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScreen : MonoBehaviour {


	public Button m_Pause;
	public Button m_Hammer;
	public Button m_Hourglass;
	public Button m_Refresh;
	public Button m_Change;
	
	public Image m_Mask;

    public Image timeImage;
    private Vector3 timeVec;
    private float oldAllTime;


	public GameObject m_SaveMeScreen; 
	public GameObject m_OverScreen; 
	public GameObject CPScreen;
	public GameObject CZScreen;
	public GameObject JSScreen;
	public GameObject XGScreen;
	public Game game;
	public GameObject WinScreen;
	public GameObject m_ADAndIAP;
	
	public Num ScoreNum;
	public Num3 WinScoreNum;

	public Num5 levelNum2;

	public bool isOver;
	public GameObject WinAnim;
	
	public float allTime=40f;


	
	void Start () {

		GameData.score=0;

		Umeng.GA.StartLevel("level"+GameData.Level);
		// Levels below 10 get a leading zero, e.g. 5 shows as "05".
		levelNum2.SetText2((GameData.Level>9)? GameData.Level.ToString():"0"+GameData.Level.ToString());
		ScoreNum.SetText2("0");
		this.oldAllTime = allTime;
        timeVec = timeImage.transform.position;
		GameData.State=1;
		m_Mask.enabled=false;
		
		if (GameData.B==string.Empty)
		{
			// Set only once per session; the "u" format without its Z is what GameData.GetData
			// later parses to measure play time.
			GameData.B=System.DateTime.Now.ToString("u").Replace("Z",string.Empty);
		}
		if (!PlayerPrefs.HasKey("Gold"))
		{
			GameData.maxScore=0;
			PlayerPrefs.SetInt("Gold",GameData.gold);
			PlayerPrefs.SetInt("MaxScore",0);
		}
		else
		{
			GameData.gold=PlayerPrefs.GetInt("Gold");
			GameData.maxScore=PlayerPrefs.GetInt("MaxScore");
		}			

		
		
		MinusGold();
	}
	
	void Update () {

		if (GameData.State!=1){
			return;
        }

        allTime -= Time.deltaTime;
            // The bar slides left as time runs out, from x 0.18 at full time to -2.32 at zero;
            // e.g. 20 of 40 seconds left gives -1.07.
            this.timeVec.x = -2.5f * (1 - allTime / this.oldAllTime) + 0.18f;
            timeImage.transform.position = timeVec;

        // The save-me screen waits while game.isDel is set, and State 2 keeps it from opening
        // twice.
        if (allTime <= 0 && GameData.State == 1 &&!game.isDel)
        {
            GameData.State = 2;
            this.m_Mask.enabled = true;
            MoveScreen(this.m_SaveMeScreen);
        }
    }
	
	public void ReSetTime()
	{
		this.allTime=this.oldAllTime;
	}
	
	public void AddTime(float time = 10f) {
		// Only the default 10 seconds spends an hourglass prop; any other amount is added free.
		// The total is capped at the starting time.
		if (time == 10f)
        {
            if (GameData.SLCount <= 0)
            {
                ShowJSScreen();
                return;
            }
            Umeng.GA.Use("加时道具",1,0);
            GameData.SLCount--;
            GameData.DJSL++;
            PlayerPrefs.SetInt("SLCount", GameData.SLCount);
            PlayerPrefs.Save();
        }

        this.allTime += time;

        if (this.allTime > this.oldAllTime)
        {
            this.allTime = this.oldAllTime;
        }
    }
	public void SetHammer(bool scale=true){
		Vector3 vec = new Vector3 (1f, 1f, 1f);
		// With scale true the button toggles between sizes 1 and 1.2; false always resets it to 1.
		if (m_Hammer.transform.localScale.x == 1f && scale)
        {
            vec = new Vector3(1.2f, 1.2f, 1.2f);
        }
		
		m_Hammer.transform.localScale = vec;
	}
	public void SetChange(bool scale=true){
		Vector3 vec = new Vector3 (1f, 1f, 1f);
		if ( m_Change.transform.localScale.x == 1f && scale)
        {
            vec = new Vector3(1.2f, 1.2f, 1.2f);
        }
		m_Change.transform.localScale = vec;
	}
	public void MinusGold()
	{
	}
	public void SaveMeYes(){
        // Without hourglasses the save-me screen is swapped for the purchase screen and State
        // stays 2, so the clock stays stopped.
        if (GameData.SLCount <= 0)
        {
            HideScreen(m_SaveMeScreen);
            GameData.State = 2;
            ShowJSScreen();
            return;

        }
        Umeng.GA.Use("加时道具", 1, 0);
        GameData.SLCount--;
        GameData.DJSL++;
        PlayerPrefs.SetInt("SLCount", GameData.SLCount);
        PlayerPrefs.Save();

		this.allTime+=10f;
		if (this.allTime>this.oldAllTime)
		{
			this.allTime=this.oldAllTime;
		}
		GameData.State=1;
		m_Mask.enabled=false;
		this.m_SaveMeScreen.SetActive(false);
		game.SetNums();
	}
	public void SaveMeNo(){
		Umeng.GA.FailLevel("level"+GameData.Level);
		
		m_SaveMeScreen.SetActive(false);

		MoveScreen(m_OverScreen);
		m_OverScreen.GetComponent<OverScreen>().init();
		GameData.State=3;

		// Uses the same '~' joining as GameData.GetData, so the lost level's score goes into the
		// next report.
		if(GameData.E == string.Empty)
		{
			GameData.E = GameData.score.ToString();
		}else{
			GameData.E = GameData.E+"~"+GameData.score.ToString();
		}
		
		GameData.O++;
	}

	public void ShowJSScreen(){

		m_Mask.enabled=true;
		MoveScreen(JSScreen);
		
		// State 3 is kept so that opening a popup after game over does not restart the timer.
		if (GameData.State!=3)
			GameData.State=2;	

	}
	
	
	
	public void ShowCZScreen(){

		m_Mask.enabled=true;		
		MoveScreen(CZScreen);

		if (GameData.State!=3)
			GameData.State=2;	
		
	}
	
	public void ShowCPScreen(){

		m_Mask.enabled=true;		
		MoveScreen(CPScreen);

		if (GameData.State!=3)
			GameData.State=2;	
		
	}
	
	public void ShowXGScreen(){

		m_Mask.enabled=true;		
		MoveScreen(XGScreen);
		
		if (GameData.State!=3)
			GameData.State=2;	
		
		
		
	}
	
	
	
	public void HideScreen(GameObject screen){

		m_Mask.enabled=false;
		if (GameData.State!=3)
		{
			GameData.State=1;
		}
		screen.SetActive(false);

				
	}
	public void ShowWinScreen(){
		WinScoreNum.SetText(GameData.score.ToString());
		// The result is stored for Level - 1, and the next level is unlocked with 0 if it is
		// beyond MaxLevel, so Level is taken to already point at the next level; RePlayGame steps
		// it back.
		GameMap.SetMapData(GameData.Level - 1, GameData.Star);
		if (GameData.Level > GameData.MaxLevel)
		{
			GameMap.SetMapData(GameData.Level,0);
		}
		Destroy(this.WinAnim,2f);
        m_Mask.enabled = true;
		MoveScreen(WinScreen);
		Umeng.GA.FinishLevel("level"+(GameData.Level-1));
	}
	
	
	public void NextLevel(){
		Application.LoadLevel("Game");		
	}
	public void RePlayGame(){
		GameData.Level--;
		Application.LoadLevel("Game");		
	}
	public void BackMap(){
		Application.LoadLevel("Map");		
	}

    public float GetAllTime() {
        return oldAllTime;
    }

    
    private void MoveScreen(GameObject screen)
    {
        screen.SetActive(true);
        // Starts 10 units up and drops to the origin in 0.3 seconds with an overshoot ease.
        screen.transform.position = new Vector3(0, 10, 0);
        iTween.moveTo(screen, 0.3f, 0f, new Vector3(0, 0, 0),iTween.EasingType.easeOutBack);
    }
    
 
}
