/*
 * Shows a tutorial hand that demonstrates taps and drags with timed iTween moves. ShowHand flips
 * the object's active state, so each gesture flips it once at the start and again by Invoke when
 * the motion ends.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
	private bool isDown=false;
	private float jgTime=0.25f;
	private bool isClick=true;
	



	// Use this for initialization
	private void Start ()
	{
		this.ShowHand();
	}
	// Update is called once per frame
	private void Update ()
	{
		if (this.isDown) {
			return;
		}
		if (this.isClick) {
			this.jgTime-=Time.deltaTime;
		}
	}


	/// <summary>
	/// Makes two one-second drags from vec1 to vec2 after delay, jumping back to vec1 between them.
	/// </summary>
	public void HandClickMove (Vector3 vec1, Vector3 vec2, float delay = 0) {
		this.ShowHand();				
		iTween.moveTo (gameObject, 0f, delay, vec1);
		this.isDown = true;			
		iTween.moveTo (gameObject, 1f, 0f+delay, vec2);			
		iTween.moveTo (gameObject, 0f,1f+delay, vec1);
		iTween.moveTo (gameObject, 1f, 1f+delay, vec2);
		Invoke ("ShowHand", 2f+delay);
	}
	
	public void HandMove(Vector3 vec1, Vector3 vec2, float delay = 0)
	{
		this.ShowHand();		
		this.isDown=true;		
		iTween.moveTo(gameObject,0f,delay,vec1);
		// Zero-length moves jump between the points every second, four times, before the hand is
		// flipped back at 4 seconds plus delay.
		iTween.moveTo(gameObject,0f,1f+delay,vec2);
		iTween.moveTo(gameObject,0f,2f+delay,vec1);
		iTween.moveTo(gameObject,0f,3f+delay,vec2);
		Invoke("ShowHand",4f+delay);
	}
	
	public void HandClick(Vector3 vec1)
	{
		this.ShowHand();
		iTween.moveTo(gameObject,0f,0f,vec1);		
		this.isDown=true;
		Invoke("ShowHand",2f);
	}
	
	
	private void ShowHand()
	{
		gameObject.SetActive(!active);
	}
	
	private void SetIsDown()
	{
		this.isDown=!this.isDown;
	}
	private void SetIsClick()
	{
		this.isClick=!this.isClick;
	}
}
