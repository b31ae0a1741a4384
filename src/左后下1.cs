/*
 * Releasing a mouse press on this object appends "H " to Canvas/InputField.
 */
using UnityEngine;

public class 左后下1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "H ";
    }

}
