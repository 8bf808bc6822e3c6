/*
 * Reads sonar, room and exit input each frame and drives one pulse cylinder: a held colour tints
 * it and grows it by 0.5 per frame, up to maxDistance steps. Releasing hides and shrinks it. Other
 * objects read change as pulse reach and lastColor (1 green, 2 red, 3 blue).
 */
using UnityEngine;

public class Sonar : MonoBehaviour {
	public Material matGreen;
	public Material matRed;
	public Material matBlue;
	public GameObject cylinder;
	public float sonarGreen;
	public float sonarRed;
	public float sonarBlue;
	public float nextRoom;
	public float exit;
	public Material sonarColor;
	private int i = 0;
	public float change = 0;
	public int lastColor;
	public float maxDistance;

	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {
		// Set before sonar() advances i, so on the release frame it still holds the full growth: 4
		// held frames give 4 × 0.5 = 2, which the shrink below subtracts.
		change = i * 0.5f;
		sonarGreen = Input.GetAxis ("SonarGreen");
		sonarRed = Input.GetAxis ("SonarRed");
		sonarBlue = Input.GetAxis ("SonarBlue");
		nextRoom = Input.GetAxis ("NextRoom");
		exit = Input.GetAxis ("Exit");

		// Green wins over red, and red over blue, when several are held.
		if (sonarGreen == 1) {
			sonar(matGreen);
			sonarColor = matGreen;
			lastColor = 1;
		}
		else if(sonarRed == 1){
			sonar (matRed);
			sonarColor = matRed;
			lastColor = 2;
		}
		else if (sonarBlue == 1){
			sonar (matBlue);
			sonarColor = matBlue;
			lastColor = 3;
		}
		else if(sonarGreen == 0 || sonarBlue == 0 || sonarRed == 0){
			cylinder.SetActive (false);
			cylinder.transform.localScale -= new Vector3(change,change,change);
			i = 0;		
		}


		if(Input.GetButtonDown ("NextRoom")){
			Application.LoadLevel(Application.loadedLevel+1);

		}

		if(exit==1){
			Application.Quit();
			
		}
	}

	public void sonar(Material color){
		cylinder.SetActive (true);
		cylinder.GetComponent<Renderer> ().material = color;
		if (i < maxDistance) {
			cylinder.transform.localScale += new Vector3(0.5f,0.5f,0.5f);
			i++;
		}
		if (i >= maxDistance) {
			cylinder.SetActive (false);
		}
		
	}
}
