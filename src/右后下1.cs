/*
 * Releasing a mouse press on this object appends "J " to Canvas/InputField.
 */
using UnityEngine;

public class 右后下1 : MonoBehaviour {

    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "J ";
    }

}
