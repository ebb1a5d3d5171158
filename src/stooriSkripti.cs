/*
 * OnPress loads the scene named in sceneName in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class stooriSkripti : MonoBehaviour
{
    public string sceneName;

    private void OnPress()
    {
        SceneManager.LoadScene(sceneName);



    }

   



}
