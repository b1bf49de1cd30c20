/*
 * Forwards a click or tap on this object's collider to MobileRewardVideoAd.ButtonGift.
 */
using UnityEngine;

public class MouseDownHopqua : MonoBehaviour
{
    void OnMouseDown()
    {
        MobileRewardVideoAd.instance.ButtonGift();
    }
}
