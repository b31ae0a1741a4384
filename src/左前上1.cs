/*
 * Releasing a mouse press on this object appends "T " to Canvas/InputField.
 */
using UnityEngine;

public class 左前上1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "T ";
    }

}
