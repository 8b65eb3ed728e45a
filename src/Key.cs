/*
 * A rotating key pickup whose collected state is saved per myNumber under "key" plus the number,
 * for example "key3". Keys already collected delete themselves at start. A trigger hit from an
 * object tagged "Car" saves the key and removes it.
 */
using UnityEngine;

public class Key : MonoBehaviour {
	public int myNumber;
	public float speed = 10f;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a key that was never saved, so an uncollected key stays in the
		// scene.
		if (PlayerPrefs.GetInt("key" + myNumber) == 1)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
		// speed is in degrees per second around the world up axis.
		transform.Rotate (Vector3.up * speed * Time.deltaTime);
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Car") {
			print ("collision");
			PlayerPrefs.SetInt("key" + myNumber, 1);
            PlayerPrefs.Save();
            Destroy(gameObject);
		}
	}
}
