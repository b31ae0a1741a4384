/*
 * Releasing a mouse press on this object appends "G G G " to Canvas/InputField.
 */
using UnityEngine;

public class 后上3 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "G G G ";
    }

}
