/*
 * Every 0.05 s moves the object 0.05 units left. Once x would go below -5, it jumps to 5 instead,
 * so the object keeps scrolling across and wrapping around.
 */
using UnityEngine;

public class AnimalMove : MonoBehaviour {
	Transform m_transform;
	float time = 0.05f;
	float oldTime;
	float speed = 0.05f;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		oldTime = time;
		m_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if(time <= 0)
		{
			time = oldTime;
			float temF = m_transform.position.x - speed;
			if(temF < -5)
			{
				temF = 5;
			}
			pos = new Vector3(temF,m_transform.position.y,m_transform.position.z);
			m_transform.position = pos;
		}
	}
}
