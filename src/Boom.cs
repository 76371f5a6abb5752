using UnityEngine;

/// <summary>
/// Burst left by a removed piece: shows its frames one after another, 0.05 s each, then destroys its object.
/// </summary>
public class Boom : MonoBehaviour {
	private Sprite[] boomSprite;
	private int m_frame;
	private float time = 0.05f;
	private SpriteRenderer m_sprite;

	/// <summary>
	/// Frames load from "Boom/<name>1" to "Boom/<name><count>".
	/// </summary>
	public void init(string name, int count)
	{
		m_sprite = gameObject.GetComponent<SpriteRenderer>();
		boomSprite = new Sprite[count];
		for(int i=1;i<=count;i++)
		{
			Texture2D t = Resources.Load("Boom/" + name + i) as Texture2D;
			boomSprite[i-1] = Sprite.Create(t,new Rect(0,0,t.width,t.height),new Vector2(0.5f,0.5f));
		}
		m_frame = 0;
		m_sprite.sprite = boomSprite[0];
	}

	void Update () {
		if(boomSprite == null)
		{
			return;
		}
		time -= Time.deltaTime;
		if(time <= 0)
		{
			time = 0.05f;
			m_frame ++;
			if(m_frame >= boomSprite.Length)
			{
				boomSprite = null;
				Destroy(gameObject);
				return;
			}
			m_sprite.sprite = boomSprite[m_frame];
		}
	}
}
