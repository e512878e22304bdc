/*
 * Animates scene props in two independent ways: Start launches six endless coroutines that each
 * play one box's Animation from their own group at a fixed interval, and Update spins four arrays
 * of transforms every frame. Only the sequential group uses animIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectRotation : MonoBehaviour
{

	/// <summary>
	/// These speeds are in degrees per second, because Update multiplies them by Time.deltaTime; at
	/// 10 and 60 frames per second, that is about 0.17 degrees per frame.
	/// </summary>
	public int orgSpeed=10;
	public int bluespeed=10;
	public int inRedSpeed=10;
	public int fanSpeed=10;
	public int pipe1Speed=10;
	public int pipe2Speed=10;
	public Transform[] blueChakedi;
	public Transform[] OrgChakedi;
	public Transform[] inRed;
	public Transform[] fan;
	private int animIndex=0;
	public Animation[] boomAn;
	public GameObject[] boxGroup11;
	public GameObject[] boxGroup12;
	public GameObject[] boxGroup21;
	public GameObject[] boxGroup22;
	public GameObject[] boxGroup31;
	public GameObject[] boxGroup41;

	void Start()
	{
		StartCoroutine (playBoxGroup11 ());
		StartCoroutine (playBoxGroup12 ());
		StartCoroutine (playBoxGroup21 ());
		StartCoroutine (playBoxGroup22 ());
		StartCoroutine (playBoxGroup31 ());
		StartCoroutine (playBoxGroup41 ());
	}

	IEnumerator playBoxGroup11()
	{
		while (true) 
		{
			// Integer Random.Range excludes the upper bound, so index is 0 to 3; the group needs
			// at least four elements, each with an Animation.
			int index = Random.Range (0, 4);
			if (index == 4) 
			{
				index = 3;
			}
			boxGroup11 [index].GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (1f);
		}
	}
	IEnumerator playBoxGroup12()
	{
		while (true) 
		{
			int index = Random.Range (0, 4);
			if (index == 4) 
			{
				index = 3;
			}
			boxGroup12 [index].GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (0.8f);
		}
	}
	IEnumerator playBoxGroup21()
	{
		while (true) 
		{
			// Here the range gives 0 to 2, so this group and the next two need at least three
			// elements.
			int index = Random.Range (0, 3);
			if (index == 3) 
			{
				index = 2;
			}
			boxGroup21 [index].GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (1f);
		}
	}
	IEnumerator playBoxGroup22()
	{
		while (true) 
		{
			int index = Random.Range (0, 3);
			if (index == 3) 
			{
				index = 2;
			}
			boxGroup22[index].GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (0.7f);
		}
	}
	IEnumerator playBoxGroup31()
	{
		while (true) 
		{
			int index = Random.Range (0, 3);
			if (index == 3) 
			{
				index = 2;
			}
			boxGroup31[index].GetComponent<Animation> ().Play ();
			yield return new WaitForSeconds (0.6f);
		}
	}
	IEnumerator playBoxGroup41()
	{
		while (true) 
		{
			// Plays boxes 0, 1, 2 and 3 in turn and then wraps to 0, so this group needs at least
			// four elements.
			boxGroup41 [animIndex].GetComponent<Animation> ().Play ();
			animIndex++;
			if(animIndex==4)
			{
				animIndex=0;
			}
			yield return new WaitForSeconds (0.6f);
		}
	}
	void Update()
	{
		for(int i=0;i<blueChakedi.Length;i++)
		{
			// The blue and orange sets turn around the local Y axis, and fan and inRed turn around
			// Z.
			blueChakedi [i].transform.Rotate (0 , bluespeed * Time.deltaTime, 0);
		}
		for(int i=0;i<fan.Length;i++)
		{
			fan [i].transform.Rotate (0, 0, fanSpeed * Time.deltaTime);
		}
		for(int i=0;i<inRed.Length;i++)
		{
			inRed [i].transform.Rotate (0, 0, inRedSpeed * Time.deltaTime);
		}
		for(int i=0;i<OrgChakedi.Length;i++)
		{
			OrgChakedi [i].transform.Rotate (0, orgSpeed * Time.deltaTime, 0);
		}
	}
}
