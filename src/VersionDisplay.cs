/*
 * Writes GameData.VersionNumber into the attached GUIText once, during Awake.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
/// <summary>
/// puts the version number of the game in the attached text.
/// </summary>
public class VersionDisplay : MonoBehaviour
{
    public GUIText text;

	void Awake()
    {
        // Replaces any reference assigned in the inspector with this object's own GUIText, which
        // RequireComponent ensures exists.
        text = GetComponent<GUIText>();

        text.text = GameData.VersionNumber;
    }
}
