using UnityEngine;

[System.Serializable]
public class CellCollisionArea
{
    // lengths are between 0-1
    public float LengthStart = 0.0f;
    public float LengthEnd = 0.0f;

    // leans are between -0.27 -> 0.27 
    public float LeanStart = 0.0f;
    public float LeanEnd = 0.0f;

    public Color color;

    // describes the action needed to be passed this collision
    public bool Jumpable = false;
    public bool Duckable = false;
}
