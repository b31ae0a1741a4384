/*
 * Releasing a mouse press on this object appends "Y Y Y " to Canvas/InputField.
 */
using UnityEngine;

public class 右前上3 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "Y Y Y ";
    }

}
