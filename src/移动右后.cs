/*
 * On mouse release, appends one "X " token to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 移动右后 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "X ";
    }
}
