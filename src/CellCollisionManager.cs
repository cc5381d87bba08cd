/*
 * Draws each collision area of a cell as a wire box in the editor. Before drawing, it clamps every
 * area's fields into range in place, writing the clamped values back into the serialized data.
 * Length 0..1 runs from local z +3 to -3, lean sets x with its sign flipped, and height spans 0 to
 * 0.6. The corners are then turned with the object's rotation.
 */
using UnityEngine;

public class CellCollisionManager : MonoBehaviour
{
    // the collision volumes for the Cell
    public CellCollisionArea[] CollisionAreas;

    public void OnDrawGizmos()
    {
        // Clamps first, so out-of-range inspector values are corrected before any box is built
        // from them.
        ForceConstraints();

        if(CollisionAreas != null)
        {
            foreach(CellCollisionArea area in CollisionAreas)
            {
                // The cell spans 6 units along z: length 0 maps to +3 and length 1 maps to -3.
                float startZ = 3.0f;
                float endZ = -3.0f;

                // Example: LengthStart 0.25 gives z = Lerp(3, -3, 0.25) = 1.5, and LeanStart 0.1
                // gives x = -0.1, both offset by the object's position.
                Vector3 p1 = new Vector3(-area.LeanStart, 0.0f, Mathf.Lerp(startZ, endZ, area.LengthStart)) + transform.position;
                p1 = RotateAroundPoint(p1, transform.position, transform.rotation);
                // The far corner is placed 0.6 units up, which sets the height of the box.
                Vector3 p2 = new Vector3(-area.LeanEnd, 0.6f, Mathf.Lerp(startZ, endZ, area.LengthEnd)) + transform.position;
                p2 = RotateAroundPoint(p2, transform.position, transform.rotation);

                // A fresh random colour is picked on every gizmo draw, so the boxes change colour
                // with each repaint.
                area.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
                Gizmos.color = area.color;

                // All twelve edges are built from the x, y and z values of the two rotated
                // corners, so each edge runs along a world axis. These four lines form the bottom
                // rectangle.
                Gizmos.DrawLine(new Vector3(p1.x, p1.y, p1.z), new Vector3(p1.x, p1.y, p2.z));
                Gizmos.DrawLine(new Vector3(p1.x, p1.y, p2.z), new Vector3(p2.x, p1.y, p2.z));
                Gizmos.DrawLine(new Vector3(p2.x, p1.y, p2.z), new Vector3(p2.x, p1.y, p1.z));
                Gizmos.DrawLine(new Vector3(p2.x, p1.y, p1.z), new Vector3(p1.x, p1.y, p1.z));

                Gizmos.DrawLine(new Vector3(p1.x, p2.y, p1.z), new Vector3(p1.x, p2.y, p2.z));
                Gizmos.DrawLine(new Vector3(p1.x, p2.y, p2.z), new Vector3(p2.x, p2.y, p2.z));
                Gizmos.DrawLine(new Vector3(p2.x, p2.y, p2.z), new Vector3(p2.x, p2.y, p1.z));
                Gizmos.DrawLine(new Vector3(p2.x, p2.y, p1.z), new Vector3(p1.x, p2.y, p1.z));

                // These four edges are the vertical ones linking the bottom and top rectangles.
                Gizmos.DrawLine(new Vector3(p1.x, p1.y, p1.z), new Vector3(p1.x, p2.y, p1.z));
                Gizmos.DrawLine(new Vector3(p2.x, p1.y, p1.z), new Vector3(p2.x, p2.y, p1.z));
                Gizmos.DrawLine(new Vector3(p1.x, p1.y, p2.z), new Vector3(p1.x, p2.y, p2.z));
                Gizmos.DrawLine(new Vector3(p2.x, p1.y, p2.z), new Vector3(p2.x, p2.y, p2.z));
            }
        }
    }

    private Vector3 RotateAroundPoint(Vector3 point, Vector3 pivot, Quaternion angle)
    {
        // Moves the point into pivot space, turns it by the quaternion, then moves it back.
        return angle * (point - pivot) + pivot;
    }

    // forces constraints on the collision area points
    private void ForceConstraints()
    {
        // Lengths are clamped to 0..1 and leans to -0.27..0.27. Each field is checked against both
        // of its limits.
        if (CollisionAreas != null)
        {
            foreach (CellCollisionArea area in CollisionAreas)
            {
                if (area.LengthStart < 0.0f) area.LengthStart = 0.0f;
                if (area.LengthStart > 1.0f) area.LengthStart = 1.0f;

                if (area.LengthEnd > 1.0f) area.LengthEnd = 1.0f;
                if (area.LengthEnd < 0.0f) area.LengthEnd = 0.0f;

                if (area.LeanStart < -0.27f) area.LeanStart = -0.27f;
                if (area.LeanEnd > 0.27f) area.LeanEnd = 0.27f;

                if (area.LeanStart > 0.27f) area.LeanStart = 0.27f;
                if (area.LeanEnd < -0.27f) area.LeanEnd = -0.27f;
            }
        }
    }
}
