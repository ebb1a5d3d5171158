/*
 * OnPress quits the application; Application.Quit does nothing inside the editor.
 */
using UnityEngine;

public class exittiScripti : MonoBehaviour
{   
    void OnPress()
    {
        Application.Quit();
    }
}
