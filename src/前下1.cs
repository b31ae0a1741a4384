/*
 * Releasing a mouse press on this object appends "U " to Canvas/InputField.
 */
using UnityEngine;

public class 前下1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "U ";
    }

}
