/*
 * On mouse release, appends two "A " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左2 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "A A ";
    }
}
