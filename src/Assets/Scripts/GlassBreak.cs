/*
 * Removes this object when the knife's raycast hits something tagged Ikkuna.
 */
using UnityEngine;

public class GlassBreak : MonoBehaviour {

    public void BreakGlass() {
        Destroy(gameObject);
    }
}
