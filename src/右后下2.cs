/*
 * Releasing a mouse press on this object appends "J J " to Canvas/InputField.
 */
using UnityEngine;

public class 右后下2 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "J J ";
    }

}
