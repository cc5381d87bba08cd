/*
 * Sets one named clip's playback speed once at Start, finding the clip through the GameObject's
 * legacy Animation component. A clip name that is not found leaves the speed unchanged.
 */
using UnityEngine;

/// <summary>
/// Sets an animations play speed during initialization  
/// </summary>
/// <remarks>
/// allows to reduce the Idle animation of a character for example
/// </remarks>
public class AVSetAnimationPlaySpeed : MonoBehaviour {
    public string animName = "Idle";	// Name of the animation to adjust
    public float targetSpeed = 1f;		// Target animation play speed

	/// <summary>
	/// Sets the animation speed during initialization 
	/// </summary>
    public void Start() 
	{
        SetAnimationSpeed(gameObject, animName, targetSpeed);
    }

	void SetAnimationSpeed(GameObject go, string animationName, float speed)
    {
        // The indexer returns null for an unknown clip name, so this check keeps the speed
        // assignment from dereferencing null.
        if (!HasAnimation(go, animationName))
        {
            return;
        }

        // Speed scales the playback rate; for example, 0.5 plays the clip at half speed and 2 at
        // double speed.
        GetAnimation(go)[animationName].speed = speed;
    }

    [System.Diagnostics.Conditional("DEBUG_ANIMATIONS")]
    void AnimationLog(string msg)
    {
        Debug.LogWarning("Custom Animation: " + msg);
    }

    bool HasAnimation(GameObject go, string animationName)
    {
        return GetAnimation(go)[animationName] != null;
    }

    Animation GetAnimation(GameObject go)
    {
        return go.animation;
    }
}
