using UnityEngine;
 
/// <summary>
/// A script that sets objects exactly into their expected places. E.g. weapon model's bone is, weapon's receiver
/// </summary>
public class PuhelinKäsi : MonoBehaviour
{
    public GameObject Bone; //Jonka kohteen luo menee, eli ase
    public GameObject Phone; //Mikä luodaan, eli nuolet
    public Vector3 offset;

    /// <summary>
    /// Animation is applied after Update, so an animated Bone is followed one frame late. Only
    /// position is copied.
    /// </summary>
    void Update() //Kehoa muokkatessa update = lateupdate
    {
        Phone.transform.position = Bone.transform.position + offset; //Menee aseen paikalle ja plussataan offsetti
    }
}
