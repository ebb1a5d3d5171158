/*
 * Pairing AddListener in OnEnable with RemoveListener in OnDisable keeps a single registration per
 * enable. A click hides the menu, flips esci.state and sets esci.update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class backToGame : MonoBehaviour
{
    public GameObject menu;
    public Button myButton;
    public QuitOnEsc esci;

    private void OnEnable()
    {
        myButton.onClick.AddListener(MyFunction);
 
    }

    private void OnDisable()
    {
        myButton.onClick.RemoveListener(MyFunction);
    }

    void MyFunction()
        {
            menu.SetActive(false);
            esci.state = !esci.state;
            esci.update = true;
        }

    void Update()
    {
         
    }
}
