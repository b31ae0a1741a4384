/*
 * On mouse release, appends eleven "A " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左11 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "A A A A A A A A A A A ";
    }
}
