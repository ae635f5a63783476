/*
 * Restarts the Animator's "play" state each time the object is enabled and switches the Animator
 * off while the object is disabled.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CanUpgradeAnimation : MonoBehaviour
{
    private Animator ani;
    private string name;

    private void Awake()
    {
        ani = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        ani.enabled = true;
        ani.Play("play");
    }

    private void OnDisable()
    {
        ani.enabled = false;
    }
}
