using UnityEngine;

public class DagloStay : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

		// Local space, 15 units below origin; Unity stops auto-recomputing it afterwards.
		this.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -15, 0);

	}

}
