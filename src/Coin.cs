/*
 * A coin on the track; its behaviour belongs to the run, which is not part of this code.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
}
