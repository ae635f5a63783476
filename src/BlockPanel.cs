/*
 * An empty component that only marks a game object with the BlockPanel type.
 */
using UnityEngine;
public class BlockPanel : MonoBehaviour
{
}
