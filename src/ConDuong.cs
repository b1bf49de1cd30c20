/*
 * Marks each ODat its trigger touches with setUse(true), until its PolygonCollider2D is destroyed
 * two seconds after Start.
 */
using UnityEngine;

public class ConDuong : MonoBehaviour {

	void Start(){
		Destroy (GetComponent<PolygonCollider2D> (), 2);
	}
	void OnTriggerEnter2D(Collider2D other){
		ODat o = other.GetComponent<ODat> ();
		if (o != null) {
			o.setUse (true);
		}
	}
}
