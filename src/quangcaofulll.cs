/*
 * showfull calls Until._showQC after a 0.02-second delay through Invoke.
 */
using UnityEngine;

public class quangcaofulll : MonoBehaviour {

	void Start () {
		
	}
	public void showfull()
    {
        Invoke("chay", 0.02f);
    }
    void chay()
    {
        Until._showQC();
    }
    void Update () {
		
	}
}
