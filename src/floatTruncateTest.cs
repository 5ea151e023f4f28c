/*
 * Writes a fixed float into the second GUIText element every frame.
 */
using UnityEngine;

public class floatTruncateTest : MonoBehaviour {

    public GUIText[] guiText;

    // Use this for initialization
    void Start () {

        guiText[1].text = "" + 0.3322244f;
    }
    void Update() {
        Start();
    }

}
