/*
 * Loads the scene named MENUSCENE when btn is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BackToMenu : MonoBehaviour
{
    public Button btn;
	
    /// <summary>
    /// Adding here and removing in OnDisable means a disabled component ignores clicks, and
    /// re-enabling does not stack listeners.
    /// </summary>
    void OnEnable()
    {
        btn.onClick.AddListener(MyFunction);
    }

    void OnDisable()
    {
        btn.onClick.RemoveListener(MyFunction);
    }

    void MyFunction()
    {
        SceneManager.LoadScene("MENUSCENE");
    }
	
    void Update()
    {
    }
}
