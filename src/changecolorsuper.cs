/*
 * Gives this object a random material from textures when it starts.
 */
using UnityEngine;

public class changecolorsuper : MonoBehaviour {
	public Material[] textures;

	void Start(){
	    transform.GetComponent<MeshRenderer>().material = textures[Random.Range(0, textures.Length)];
	}
}
