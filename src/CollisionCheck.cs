/*
 * Runs a checkpoint sequence for the level number saved in PlayerPrefs. At start it activates only
 * that level's parent object, hides every marker in that level's array by turning off its
 * MeshRenderer and CapsuleCollider, and then reveals the first marker. Each trigger entry hides
 * the object that entered, advances the shared index next and reveals the following marker through
 * show. When the index passes the last marker, it switches on the car's particle effect and sets
 * two flags on the camera's PlayArea. tempLevel picks which of the ten parallel arrays each method
 * uses.
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour
{
	/// <summary>
	/// One array of markers per level; an element's index is the order in which it is revealed, and
	/// every element needs both a MeshRenderer and a CapsuleCollider, because a missing component
	/// makes the enabled assignments throw.
	/// </summary>
	public GameObject[] level1;
	public GameObject[] level2;
	public GameObject[] level3;
	public GameObject[] level4;
	public GameObject[] level5;
	public GameObject[] level6;
	public GameObject[] level7;
	public GameObject[] level8;
	public GameObject[] level9;
	public GameObject[] level10;
	/// <summary>
	/// Deactivated as a whole when the saved mode is 1; otherwise this script leaves it as it is.
	/// </summary>
	public GameObject Main;
	/// <summary>
	/// Parent object for each level; generalDeclaration activates only the one whose number equals
	/// the saved level and deactivates the other nine.
	/// </summary>
	public GameObject mainLevel1;
	public GameObject mainLevel2;
	public GameObject mainLevel3;
	public GameObject mainLevel4;
	public GameObject mainLevel5;
	public GameObject mainLevel6;
	public GameObject mainLevel7;
	public GameObject mainLevel8;
	public GameObject mainLevel9;
	public GameObject mainLevel10;

	/// <summary>
	/// Index of the marker currently shown in the active level array; it starts at 0 and goes up by
	/// one per trigger entry, and once it reaches the array length the level counts as finished.
	/// </summary>
	private int next;
	/// <summary>
	/// Saved level number, which only has an effect from 1 to 10; any other value matches no
	/// branch, so nothing is hidden, shown or counted. This includes the 0 that PlayerPrefs.GetInt
	/// returns for a missing key.
	/// </summary>
	private int tempLevel;
	/// <summary>
	/// Saved mode; only the value 1 is treated differently.
	/// </summary>
	private int tempMode;
	/// <summary>
	/// Looked up only when a level is completed, not cached at start.
	/// </summary>
	private GameObject mainCamera;
	private GameObject player;
	private PlayArea PA;
	private CarDriver CD;

	// Use this for initialization
	void Start()
	{
		// All setup happens here, so the marker state is ready before the first trigger event.
		generalDeclaration ();
	}

	/// <summary>
	/// Public so it can be called again: it resets next to 0 and re-reads both PlayerPrefs keys,
	/// which restarts the sequence from the first marker.
	/// </summary>
	public void generalDeclaration()
	{
		next = 0;
		// Both values are read only here and kept until generalDeclaration runs again, so later
		// PlayerPrefs changes are not seen by the trigger handler or show.
		tempMode = PlayerPrefs.GetInt ("chooseMode");
		tempLevel = PlayerPrefs.GetInt ("Level");
		// Mode 1 skips the per-level setup and only deactivates Main; show(next) below still runs
		// with the saved level.
		if (tempMode == 1) 
		{
			Main.SetActive (false);
		} 
		else
		{
			// Each branch below follows the same pattern for its level number: activate its
			// parent, deactivate the other nine, then hide every marker of that level.
			if (tempLevel == 1) 
			{
				mainLevel1.SetActive (true);
				mainLevel2.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				// Hiding every marker here means only the one that show enables can be seen or
				// collided with; the array must hold at least one marker, because show(0) below
				// reads element 0.
				foreach (GameObject marker in level1) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 2)
			{
				mainLevel1.SetActive (false);
				mainLevel2.SetActive (true);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				Debug.Log ("Call");
				foreach (GameObject marker in level2) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 3)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (true);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level3) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 4)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (true);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level4) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 5)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (true);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level5) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 6)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (true);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level6) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 7)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (true);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level7) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 8)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (true);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level8) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 9)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (true);
				mainLevel10.SetActive (false);
				foreach (GameObject marker in level9) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
			else if(tempLevel == 10)
			{
				mainLevel2.SetActive (false);
				mainLevel1.SetActive (false);
				mainLevel3.SetActive (false);
				mainLevel4.SetActive (false);
				mainLevel5.SetActive (false);
				mainLevel6.SetActive (false);
				mainLevel7.SetActive (false);
				mainLevel8.SetActive (false);
				mainLevel9.SetActive (false);
				mainLevel10.SetActive (true);
				foreach (GameObject marker in level10) 
				{
					MeshRenderer temp1 = marker.GetComponent<MeshRenderer> ();
					CapsuleCollider temp2 = marker.GetComponent<CapsuleCollider> ();
					temp2.enabled = false;
					temp1.enabled = false;
				}
			}
		}

		// Reveals the first marker, since next was just reset to 0; for a level with markers A, B
		// and C, only A is visible and collidable afterwards.
		show (next);
	}

	/// <summary>
	/// Called by Unity when a collider enters this object's trigger; the tag test checks this
	/// script's own object, not other, so the handler acts only when the component sits on a
	/// Player-tagged object.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (gameObject.CompareTag ("Player")) 
		{
			// The ten branches do the same thing and differ only in which level array bounds the
			// count; the order of the completion steps also varies slightly.
			if (tempLevel == 1) 
			{
				// The entering collider's object is treated as the current marker: its renderer
				// and capsule collider are turned off, so it disappears and cannot fire again. It
				// must have both components, or the enabled assignments throw.
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				// Example with three markers: the first two entries take next from 0 to 1 and then
				// 2, revealing markers 1 and 2; the third entry makes next 3, which is not below
				// the length 3, so the completion branch runs.
				next++;
				if (next < level1.Length) 
				{
					show (next);
				} 
				else
				{
					// Completion finds the camera by object name and the car by the Player tag,
					// switches on the car's particleEff and sets oneTimeCall to false and
					// oneTimeOnlyLevelUp to true on the camera's PlayArea. Both objects must exist
					// in the scene.
					mainCamera=GameObject.Find ("Main Camera");
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
				}
			}
			else if(tempLevel == 2)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				// Level 2 also logs the name of every object that enters.
				Debug.Log (other.gameObject.name);
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level2.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 3)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level3.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 4)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level4.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 5)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level5.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 6)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level6.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 7)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level7.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 8)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level8.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 9)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				if (next < level9.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
			else if(tempLevel == 10)
			{
				MeshRenderer temp1 = other.gameObject.GetComponent<MeshRenderer> ();
				CapsuleCollider temp2 = other.gameObject.GetComponent<CapsuleCollider> ();
				temp2.enabled = false;
				temp1.enabled = false;
				next++;
				// After completion, next keeps growing on later entries and stays at or above the
				// length, so each such entry repeats the completion steps.
				if (next < level10.Length) 
				{
					show (next);
				} 
				else
				{
					mainCamera=GameObject.Find ("Main Camera");
					PA = mainCamera.GetComponent<PlayArea> ();
					PA.oneTimeCall = false;
					PA.oneTimeOnlyLevelUp = true;
					player=GameObject.FindWithTag("Player");
					CD = player.GetComponent<CarDriver>();
					CD.particleEff.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Enables the renderer and capsule collider of marker i in the saved level's array, making it
	/// visible and able to trigger. i must be below that array's length, and a level outside 1 to
	/// 10 makes this do nothing.
	/// </summary>
	void show(int i)
	{
		if(tempLevel == 1)
		{
			MeshRenderer temp1 = level1[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level1[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 2)
		{
			MeshRenderer temp1 = level2[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level2[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 3)
		{
			MeshRenderer temp1 = level3[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level3[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 4)
		{
			MeshRenderer temp1 = level4[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level4[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 5)
		{
			MeshRenderer temp1 = level5[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level5[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 6)
		{
			MeshRenderer temp1 = level6[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level6[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 7)
		{
			MeshRenderer temp1 = level7[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level7[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 8)
		{
			MeshRenderer temp1 = level8[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level8[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 9)
		{
			MeshRenderer temp1 = level9[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level9[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
		else if(tempLevel == 10)
		{
			MeshRenderer temp1 = level10[i].GetComponent<MeshRenderer> ();
			CapsuleCollider temp2 = level10[i].GetComponent<CapsuleCollider> ();
			temp2.enabled = true;
			temp1.enabled = true;
		}
	}
}
