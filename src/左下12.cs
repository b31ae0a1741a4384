/*
 * On mouse release, appends twelve "Z " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左下12 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "Z Z Z Z Z Z Z Z Z Z Z Z ";
    }
}
