/*
 * Sets this particle renderer's sorting layer and order from inspector values so it layers among
 * sprites.
 */
using UnityEngine;

public class PSSettings : MonoBehaviour {

	private ParticleSystem ps;
	
	public string SortingLayerName;
	public int SortingOrder;

	// Use this for initialization
	void Awake () {
		ps = GetComponent<ParticleSystem>();
	}
	
	void Start(){
		ps.renderer.sortingLayerName = SortingLayerName;
		ps.renderer.sortingOrder = SortingOrder;
	}
}
