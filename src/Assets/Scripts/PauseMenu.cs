/*
 * While enabled, keeps the cursor visible and unlocked at the end of every frame, and hides it on
 * disable.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    void LateUpdate() {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void OnDisable()
    {
        Cursor.visible = false;
    }
}
