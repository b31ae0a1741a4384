/*
 * On mouse release, appends nine "Z " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左下9 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "Z Z Z Z Z Z Z Z Z ";
    }
}
