// Stand-in for Spine's SkeletonAnimation: it holds the animation's name and time scale and draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
        public float timeScale = 1f;
    }
}
