/*
 * Singleton holding two UI animation clips; Instance is set in Awake.
 */
using UnityEngine;

public class Animations : MonoBehaviour
{
    public static Animations Instance;
    public AnimationClip openUIClip;
    public AnimationClip closeUIClip;

    private void Awake()
    {
        Instance = this;
    }
}
