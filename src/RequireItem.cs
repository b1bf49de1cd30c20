/*
 * Stores a seed name and quantity passed through its constructor.
 */
using UnityEngine;
using UnityEngine.UI;
public class RequireItem : MonoBehaviour {
	private int soluong;
	private string tenHatGiong;
	public RequireItem(string tenhg, int sl){
		tenHatGiong = tenhg;
		soluong = sl;
	}
}
