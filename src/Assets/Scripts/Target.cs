using UnityEngine;

public class Target : MonoBehaviour
{
	public Animator anim; //prefabiin liitetty animatori
	public string levelName; //jos ei ole ovi vaan esim. aselimppari niin laita niihin levelname
	public bool state; //onko liuku auki vai ei
    
	/// <summary>
	/// Without an Animator this loads levelName, which must be a scene in the build. With one, each
	/// call flips KaappiAvattu.
	/// </summary>
	public void openDoor() //kun play detect interact{} lue
	{
        if (anim == null) //lataa esim. menun
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(levelName);
        }
        else
        {
            state = !state; //swap state
            Debug.Log(state); //debuglog kakkapeppi
            anim.SetBool("KaappiAvattu", state); //onko state auki
        }
    }
}
