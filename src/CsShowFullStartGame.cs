using UnityEngine;
using System.Collections;

public class CsShowFullStartGame : MonoBehaviour {

public GameObject mandem;
	void Start () {
	
		StartCoroutine (Gogo ());
		
		MyAdvertisement.ShowBanner();//QC
		}
		 
/// <summary>
/// After three seconds, loads "Game" at once when offline; otherwise calls Until._showQC and
/// activates mandem first.
/// </summary>
IEnumerator Gogo(){

yield return new WaitForSeconds(3);
		
	if (Application.internetReachability == NetworkReachability.NotReachable)
		{
						Application.LoadLevel("Game");
					}else{
						Until._showQC();
						
						
					
							mandem.SetActive(true);
						// This 0.3-second pause shows mandem briefly before the scene changes.
						yield return new WaitForSeconds(0.3f);
		 	Application.LoadLevel("Game");
					}

}
}
