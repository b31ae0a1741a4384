/*
 * On mouse release, appends four "A " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左4 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "A A A A ";
    }
}
