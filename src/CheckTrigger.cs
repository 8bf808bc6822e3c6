using UnityEngine;

public class CheckTrigger : MonoBehaviour {
	public bool collision;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Latches true on the first trigger entry; nothing here resets it.
	/// </summary>
	void OnTriggerEnter(Collider col){
		collision = true;


	}





}
