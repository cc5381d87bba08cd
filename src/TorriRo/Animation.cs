/*
 * Plays a legacy animation clip by name, stopping all others, and does nothing when the component
 * or the clip is missing.
 */
using UnityEngine;

namespace TorriRo
{
    public class Animation
    {
        public static void Play(UnityEngine.Animation ani, string animationName)
        {
            if (ani && ani.GetClip(animationName))
                ani.Play(animationName, PlayMode.StopAll);
        }
    }
}
