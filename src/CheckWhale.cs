using UnityEngine;

public class CheckWhale : MonoBehaviour {

	public GameObject player;
	public float distance;

	// Use this for initialization
	void Start () {




	}

	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (transform.position, player.transform.position);
		// Within 2.5 units of the player, this loads the next scene by build index, checked every
		// frame.
		if (distance < 2.5){
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}
}
