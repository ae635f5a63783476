/*
 * Component whose OnEnable is empty, so it adds no behaviour.
 */
using UnityEngine;

public class VC_EquipPartButton : MonoBehaviour
{
    void OnEnable()
    {

    }
}
