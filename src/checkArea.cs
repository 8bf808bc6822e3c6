/*
 * Shows or hides this block according to the player's sonar pulses. Start takes the colours from
 * the player's colors component, mixes opaque purple, cyan and yellow from pairs of base colours,
 * and picks a starting colour. Each frame, a matching pulse that reaches the block turns it opaque
 * and solid. The player's last pulse colour turns non-matching opaque blocks transparent and
 * passable again.
 */
using UnityEngine;

public class checkArea : MonoBehaviour {
	public GameObject player;
	public float distance;
	public float threshhold;
	/// <summary>
	/// Transparent shades mark the hidden state; the material colour is compared against them to
	/// decide what a pulse may reveal.
	/// </summary>
	private Color greenTransparent;
	private Color redTransparent;
	private Color blueTransparent;
	private Color purpleTransparent;
	private Color cyanTransparent;
	private Color yellowTransparent;
	/// <summary>
	/// Opaque shades mark the shown, colliding state; Start fills in purple, cyan and yellow rather
	/// than reading them from the player.
	/// </summary>
	private Color green;
	private Color red;
	private Color blue;
	private Color purple;
	private Color cyan;
	private Color yellow;
	/// <summary>
	/// Only the first true flag, in the order green, red, blue and then the three Off flags, sets
	/// the starting colour; with none set the material keeps its own colour.
	/// </summary>
	public bool greenOn;
	public bool redOn;
	public bool blueOn;
	public bool greenOff;
	public bool redOff;
	public bool blueOff;


	
	// Use this for initialization
	void Start () {
		greenTransparent = player.GetComponent<colors> ().matGreenTransparent;
		redTransparent = player.GetComponent<colors> ().matRedTransparent;
		blueTransparent = player.GetComponent<colors> ().matBlueTransparent;
		purpleTransparent = player.GetComponent<colors> ().matMagentaTransparent;
		cyanTransparent = player.GetComponent<colors> ().matCyanTransparent;
		yellowTransparent = player.GetComponent<colors> ().matYellowTransparent;
		green = player.GetComponent<colors> ().matGreen;
		red = player.GetComponent<colors> ().matRed;
		blue = player.GetComponent<colors> ().matBlue;
		// Each channel, alpha included, is the mean of two base colours: red (1,0,0,1) with blue
		// (0,0,1,1) gives (0.5,0,0.5,1).
		purple = new Color ((red.r + blue.r)/2f, (red.g + blue.g)/2f, (red.b + blue.b)/2f, (red.a + blue.a)/2f);
		cyan = new Color ((green.r + blue.r)/2f, (green.g + blue.g)/2f, (green.b + blue.b)/2f, (green.a + blue.a)/2f);
		yellow = new Color ((red.r + green.r)/2f, (red.g + green.g)/2f, (red.b + green.b)/2f, (red.a + green.a)/2f);

		if (greenOn) {
			GetComponent<Renderer>().material.color = greenTransparent;
		}
		else if (redOn) {
			GetComponent<Renderer>().material.color = redTransparent;
		}
		else if (blueOn) {
			GetComponent<Renderer>().material.color = blueTransparent;
		}
		else if (greenOff) {

			// An Off flag starts the block in an opaque mix lacking that colour, without changing
			// the collider.
			GetComponent<Renderer>().material.color = purple;
		}
		else if (redOff) {
			
			GetComponent<Renderer>().material.color = cyan;
		}
		else if (blueOff) {
			
			GetComponent<Renderer>().material.color = yellow;
		}

	}
	void Update () {
		// Centre to centre; the pulse reaches the block once this is at most the sonar's current
		// size.
		distance = Vector3.Distance (transform.position, player.transform.position);	
		// change is i × 0.5 from the player's sonar, so 3 grow steps give a reach of 1.5; between
		// pulses it falls to 0.
		threshhold = player.GetComponent<Sonar> ().change;
		if (distance <= threshhold) {
			// Green reveals the hidden shades that contain green: green, cyan and yellow.
			if(player.GetComponent<Sonar> ().sonarGreen == 1){
				if(GetComponent<Renderer>().material.color == greenTransparent){
					GetComponent<Renderer>().material.color = green;
					// With the trigger off, the collider blocks the player instead of only
					// reporting overlaps.
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == cyanTransparent){
					GetComponent<Renderer>().material.color = cyan;
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == yellowTransparent){
					GetComponent<Renderer>().material.color = yellow;
					GetComponent<Collider> ().isTrigger = false;
				}

			}
			// Red reveals red, purple and yellow.
			if(player.GetComponent<Sonar> ().sonarRed == 1){
				if(GetComponent<Renderer>().material.color == redTransparent){
					GetComponent<Renderer>().material.color = red;
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == purpleTransparent){
					GetComponent<Renderer>().material.color = purple;
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == yellowTransparent){
					GetComponent<Renderer>().material.color = yellow;
					GetComponent<Collider> ().isTrigger = false;
				}

				
			}
			// Blue reveals blue, purple and cyan.
			if(player.GetComponent<Sonar> ().sonarBlue == 1){
				if(GetComponent<Renderer>().material.color == blueTransparent){
					GetComponent<Renderer>().material.color = blue;
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == purpleTransparent){
					GetComponent<Renderer>().material.color = purple;
					GetComponent<Collider> ().isTrigger = false;
				}
				if(GetComponent<Renderer>().material.color == cyanTransparent){
					GetComponent<Renderer>().material.color = cyan;
					GetComponent<Collider> ().isTrigger = false;
				}

				
			}
		}
		// lastColor stays set after a pulse ends, so this runs on every frame; before any pulse it
		// is 0 and nothing is hidden.
		int lastColor = player.GetComponent<Sonar> ().lastColor;
		if (lastColor == 1) {
			if( GetComponent<Renderer>().material.color != green || GetComponent<Renderer>().material.color != yellow || GetComponent<Renderer>().material.color != cyan){
				// After a green pulse, opaque red, blue and purple go transparent and become
				// triggers again.
				if(GetComponent<Renderer>().material.color == red){
					GetComponent<Renderer>().material.color = redTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == blue){
					GetComponent<Renderer>().material.color = blueTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == purple){
					GetComponent<Renderer>().material.color = purpleTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}

				
			}
		}

		if (lastColor == 2) {
			if( GetComponent<Renderer>().material.color != red || GetComponent<Renderer>().material.color != yellow || GetComponent<Renderer>().material.color != purple){
				// After a red pulse, opaque green, blue and cyan are hidden.
				if(GetComponent<Renderer>().material.color == green){
					GetComponent<Renderer>().material.color = greenTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == blue){
					GetComponent<Renderer>().material.color = blueTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == cyan){
					GetComponent<Renderer>().material.color = cyanTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}

				
			}
		}

		if (lastColor == 3) {
			if( GetComponent<Renderer>().material.color != blue || GetComponent<Renderer>().material.color != purple || GetComponent<Renderer>().material.color != cyan){
				// After a blue pulse, opaque red, green and yellow are hidden.
				if(GetComponent<Renderer>().material.color == red){
					GetComponent<Renderer>().material.color = redTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == green){
					GetComponent<Renderer>().material.color = greenTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}
				if(GetComponent<Renderer>().material.color == yellow){
					GetComponent<Renderer>().material.color = yellowTransparent;
					GetComponent<Collider> ().isTrigger = true;
				}

				
			}
		}
		
		
	}

}
