using UnityEngine;

public class Gril : MonoBehaviour {

	public GameObject[] grils;

	private void SetMan2()
	{
		SetMan(3);
		// Pose 3 is the resting pose: drop the revert that SetMan just scheduled again.
		CancelInvoke();

	}

	/// <summary>
	/// index is 1-based. A value of 0 or one past the array hides every figure.
	/// </summary>
	public void SetMan(int  index)
	{
		
		// Cancelling drops an earlier pending revert. After 1 s the figure falls back to pose 3.
		CancelInvoke();
		Invoke("SetMan2",1f);
		for (int i=0;i<grils.Length;i++)
		{
			grils[i].SetActive(false);
			if (i==index-1){
				grils[i].SetActive(true);
				grils[i].GetComponent<Animator>().Play(0);
			}
		}
	}
}
