/*
 * Scrolls this object's main texture downward, moving its offset 0.6 UV units per second.
 */
using UnityEngine;

public class GroundControl : MonoBehaviour {
private float speed = 0.6f;
	
	


	void Update () {

float offset = Time.time * speed;
renderer.material.mainTextureOffset=new Vector2(0, -offset);
	}
}
