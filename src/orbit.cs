using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class orbit : MonoBehaviour
{
	public Transform target;
	public float speedMod;
	Vector3 point;
	// Use this for initialization
	void Start ()
	{
		point = target.transform.position;
		transform.LookAt(point);
	}
	
    // Update is called once per frame
    void Update ()
	{
		// Circles the point captured in Start about world up, at 20 × speedMod degrees per second.
		transform.RotateAround(point, Vector3.up, 20 * Time.deltaTime * speedMod);
	}
}
