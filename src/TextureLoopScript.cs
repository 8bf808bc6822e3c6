/*
 * Cycles the renderer's main texture through textures forever, one entry every duration seconds.
 */
using UnityEngine;
using System.Collections;

public class TextureLoopScript : MonoBehaviour {

	public float duration = 0.5f;
	public Texture[] textures;

	// Use this for initialization
	void Start () {
		StartCoroutine(DoTextureLoop());
	}
	public IEnumerator DoTextureLoop() {
		int i = 0;
		while (true) {
			GetComponent<Renderer>().material.mainTexture = textures[i];
			// Modulo wraps back to index 0 after the last texture.
			i = (i + 1) % textures.Length;
			
			yield return new WaitForSeconds(duration);
		}
	}

}
