using UnityEngine;

public class TeliaSeinä : MonoBehaviour
{
    /// <summary>
    /// This field hides Component.tag, so it is the tag to search for, not this object's own tag.
    /// </summary>
    public string tag; //onko tasin paikalla
    public GameObject PoistettavaSeinä; //seinä joka poistetaan

    void Update()
    {
        // Checked every frame; the wall is destroyed once no object carries the tag.
        if (GameObject.FindGameObjectsWithTag(tag).Length == 0) //jos tasin paikalla on 0 kpl niin 
        {
            Destroy(PoistettavaSeinä); //pst lats
        }
    }
}
