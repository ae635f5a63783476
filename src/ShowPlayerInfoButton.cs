/*
 * Looks up the Button on its own GameObject at Start and registers an empty click handler.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowPlayerInfoButton : MonoBehaviour {
    private Button showPlayerInfoButton;

    void Start() {
        showPlayerInfoButton = GetComponent<Button>();
        showPlayerInfoButton.onClick.AddListener(() => {

        });
    }

    void Update() {

    }
}
