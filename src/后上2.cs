/*
 * Releasing a mouse press on this object appends "G G " to Canvas/InputField.
 */
using UnityEngine;

public class 后上2 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "G G ";
    }

}
