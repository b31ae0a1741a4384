/*
 * Releasing a mouse press on this object appends "H H " to Canvas/InputField.
 */
using UnityEngine;

public class 左后下2 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "H H ";
    }

}
