/*
 * On mouse release, appends twelve "E " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 右上12 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "E E E E E E E E E E E E ";
    }
}
