/*
 * Stores the most recently awoken instance in a static field and finds the MainView child on
 * Start. Each time the object is enabled, a coroutine asks EntityGenerator to unequip the gloves
 * one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainVeiw : MonoBehaviour {
    public static MainVeiw Instance;

    public Transform mainView;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        mainView = transform.FindChildRecursive("MainView");
    }

    private void OnEnable()
    {
        StartCoroutine(UnequipGloves());
    }

    IEnumerator UnequipGloves()
    {
        yield return null;

        EntityGenerator.Instance.UnequipGloves();
    }
}
