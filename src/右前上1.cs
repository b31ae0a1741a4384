/*
 * Releasing a mouse press on this object appends "Y " to Canvas/InputField.
 */
using UnityEngine;

public class 右前上1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "Y ";
    }

}
