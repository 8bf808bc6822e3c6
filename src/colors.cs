using UnityEngine;

/// <summary>
/// Shared palette read by checkArea at Start. Each solid and transparent pair must differ, or a
/// block's state cannot be told apart.
/// </summary>
public class colors : MonoBehaviour {
	public Color matGreenTransparent;
	public Color matRedTransparent;
	public Color matBlueTransparent;
	public Color matGreen;
	public Color matRed;
	public Color matBlue;
	public Color matMagentaTransparent;
	public Color matCyanTransparent;
	public Color matYellowTransparent;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
