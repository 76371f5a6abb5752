/*
 * Animates and manages one animal sprite. Start loads m_ZC frames from Resources. While the state
 * is Wake, Update plays those frames once after a random idle delay and then returns to the first
 * frame. SetState hides the overlay object of the previous state, spawns the overlay for the new
 * one as a child, and sets isMove. DelMySlef shrinks the animal, spawns an effect and a rising
 * "+score" label, then destroys the object after delTime.
 */
using UnityEngine;

public class Animal : MonoBehaviour {
	private float oldJG;
	private float oldTime;
	public int state = (int)animalState.JiaoNang;
	private int m_frame;
	private int oldState = (int)animalState.Wake;
	public int ax;
	public int ay;
	public int id = 1;
	public bool isSelect = false;
	/// <summary>
	/// Number of animation frames; SetSD reads index 1, so it needs a value of at least 2.
	/// </summary>
	public int m_ZC = 2;
	public int m_JN = 3;
	public string m_SName = "yang";
	protected Sprite[] zcSprite;

	public float jgTime = 10;
	public float time = 0.05f;

	protected Sprite jsSprite;
	protected Sprite bkSprite;

	protected bool isPlay = false;

	protected GameObject LaoLong;
	protected GameObject BingKuai;
	GameObject FGObject;

	public GameObject JNSprite;

	private SpriteRenderer m_sprite;

	private int score = 10;

	public bool isXG = false;
	public bool isDel = false;
	public bool isMove = false;

	public bool isLearn = false;
	public GameObject ScoreNumObject;
	Num7 ScoreNum;

	private float delTime = 0.3f;

	// Use this for initialization
	void Start () {
		// Random.value is in 0..1, so the first idle delay falls between 0 and 10 seconds; oldJG
		// keeps it as the wait before each later cycle.
		jgTime = Random.value * 10;
		oldJG = jgTime;
		oldTime = time;
		m_sprite = gameObject.GetComponent<SpriteRenderer>();

		zcSprite = new Sprite[m_ZC];
		// Resource names count from 1: with "yang" and 2 frames it loads Animal/yang1 and
		// Animal/yang2 into slots 0 and 1.
		for(int i=1;i<=m_ZC;i++)
		{
			string path = "Animal/" + m_SName + i;
			Texture2D t = Resources.Load(path) as Texture2D;
			zcSprite[i-1] = Sprite.Create(t,new Rect(0,0,t.width,t.height),new Vector2(0.5f,0.5f));
		}

		m_sprite.sprite = zcSprite[m_frame];

		if(id == (int)animalName.InceCube && !isLearn && BeginScene.IsPlay)
		{
			GameObject soundObj = (GameObject)Resources.Load("Sound/IceSound1");
			GameObject sound = (GameObject)Instantiate(soundObj);
			Destroy(sound,0.5f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs in every state; isPlay is cleared only when a Wake cycle finishes.
		jgTime -= Time.deltaTime;

		if(jgTime <= 0  && !isPlay )
		{
			isPlay = true;
		}

		if(state == (int)animalState.Wake)
		{
			isMove = true;
			if(isPlay )
			{
				// With time 0.05 and m_ZC 2, frame 1 shows after 0.05 s; at 0.1 s m_frame hits 2,
				// wraps to 0, and the idle wait restarts from oldJG.
				time -= Time.deltaTime;
				if(time <= 0)
				{
					m_frame ++;
					if(m_frame >= m_ZC)
					{
						m_frame = 0;
						jgTime = oldJG;
						isPlay = false;
					}
					m_sprite.sprite = zcSprite[m_frame];
					time = oldTime;
				}
			}
			else
			{
				// Between cycles the first frame is held.
				m_sprite.sprite = zcSprite[0];
			}
		}

	}

	public void DelMySlef()
	{
		// Unity's overloaded equality makes this true once the component is destroyed, so a late
		// call does nothing.
		if(this == null)
		{
			Debug.Log("A");
			return;
		}
		m_frame = 0;

		Vector3 targetScale = new Vector3(0,0,gameObject.transform.localScale.z);
		// Shrinks x and y to zero while keeping z.
		iTween.scaleTo(gameObject,0.1f,0,targetScale);

		//像过
		if(isXG)
		{
			// The effect is spawned 0.05 s later, well before the object is destroyed after
			// delTime.
			Invoke("ShowXG",0.05f);
		}
		else
		{
			Invoke("ShowBoom",0.05f);
		}
		// The label appears at the animal's x and y with z fixed at 13, moves up one unit, fades
		// and is gone after 1 s.
		GameObject score1 = (GameObject)Instantiate(ScoreNumObject,new Vector3(transform.position.x,transform.position.y,13),Quaternion.identity);

		ScoreNum = score1.GetComponent<Num7>();
		iTween.moveBy(score1,0.8f,0,new Vector3(0,1,0));
		iTween.fadeTo(score1,0.5f,0.3f,0);
		Destroy(score1,1);
		
		
		
		// Includes every AddScore call made before this point; 10 plus AddScore(5) shows "+15".
		ScoreNum.SetText2("+"+score);
	
		
		
		Destroy(gameObject,delTime);

	}

	//像过
	private void ShowXG()
	{
		GameObject XG = (GameObject)Resources.Load("Animal/XG");
		GameObject xgObject = Instantiate(XG, gameObject.transform.position, Quaternion.identity) as GameObject;
		Destroy(xgObject,1);
	}

	private void ShowBoom()
	{
		string fileName = "Animal/Boom";
		// The ice id uses Boom2 and plays IceSound2; other ids pass their id as text to Boom.init.
		if(id == (int)animalName.InceCube)
		{
			fileName = "Animal/Boom2";
		}
		GameObject boomPrefab = (GameObject)Resources.Load(fileName);
		GameObject boomObj = Instantiate(boomPrefab,gameObject.transform.position,Quaternion.identity) as GameObject;

		if(id != (int)animalName.InceCube)
		{
			boomObj.GetComponent<Boom>().init(id + "",7);
		}
		else if(BeginScene.IsPlay)
		{
			GameObject soundObj = (GameObject)Resources.Load("Sound/IceSound2");
			GameObject sound = (GameObject)Instantiate(soundObj);
			Destroy(sound,0.5f);
		}

	}

	public void AddScore(int i)
	{
		score += i;
	}

	public void SetState(int i)
	{
		state = i;

		// oldState starts as Wake, so the first call hides nothing.
		if(oldState == (int)animalState.JiaoNang)
		{
			HideJNSprite();
		}

		if(oldState == (int)animalState.TangJing)
		{
			HideJSSprite();
		}

		if(oldState == (int)animalState.Dazao)
		{
			HideBKSprite();
		}
		if(i == (int)animalState.JiaoNang)
		{
			isMove = true;
			ShowJNSprite();
		}

		if(i == (int)animalState.TangJing)
		{
			isMove = false;
			// This overlay appears 0.5 s after the state change.
			Invoke("ShowJSSprite",0.5f);
		}

		if(i == (int)animalState.Dazao)
		{
			isMove = false;
			ShowBKSprite();
		}

		// Recorded so the next call knows which overlay to hide.
		oldState = state;
	}

	private void HideJNSprite()
	{
		JNSprite.gameObject.SetActive(false);
	}

	private void HideBKSprite()
	{
		BingKuai.gameObject.SetActive(false);
		if(BeginScene.IsPlay)
		{
			GameObject soundObj = (GameObject)Resources.Load("Sound/IceSound2");
			GameObject sound = (GameObject)Instantiate(soundObj);
			Destroy(sound,0.5f);
		}
	}

	private void HideJSSprite()
	{
		LaoLong.gameObject.SetActive(false);
	}

	private void ShowJNSprite()
	{
		// The HC effect is removed after 0.5 s; the JN and FG objects chosen by id stay as
		// children.
		Object XG = Resources.Load("Animal/HC");
		GameObject xgObject = (GameObject)Instantiate(XG, gameObject.transform.position, Quaternion.identity);
		xgObject.gameObject.transform.SetParent(gameObject.transform);
		Destroy(xgObject,0.5f);

		Object sprite = Resources.Load("Animal/JN"+id);
		JNSprite = (GameObject)Instantiate(sprite, gameObject.transform.position, Quaternion.identity);
		JNSprite.gameObject.transform.SetParent(gameObject.transform);

		Object fg = Resources.Load("Animal/FG"+id);
		FGObject = (GameObject)Instantiate(fg, gameObject.transform.position, Quaternion.identity);
		FGObject.gameObject.transform.SetParent(gameObject.transform);
	}

	private void ShowJSSprite()
	{
		Object sprite = Resources.Load("Animal/LL");
		LaoLong = (GameObject)Instantiate(sprite, gameObject.transform.position, Quaternion.identity);
		LaoLong.gameObject.transform.SetParent(gameObject.transform);
	}

	private void ShowBKSprite()
	{
		Object sprite = Resources.Load("Animal/BK");
		BingKuai = (GameObject)Instantiate(sprite, gameObject.transform.position, Quaternion.identity);
		BingKuai.gameObject.transform.SetParent(gameObject.transform);
	}

	public void SetSD()
	{
		// Puts the animal in state 7 and shows its second frame.
		state = 7;

		m_sprite.sprite = zcSprite[1];
	}
}
