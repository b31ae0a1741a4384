/*
 * Releasing a mouse press on this object appends "G " to Canvas/InputField.
 */
using UnityEngine;

public class 后上1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "G ";
    }

}
