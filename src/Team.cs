/*
 * Recalls numbered unit groups. Pressing a digit without Left Control deselects every child unit
 * and then selects that digit's group in array order. Each unit's Move_IFA_NRTT fills the groups
 * when Control and a digit are pressed, so this object must be the units' parent, and every child
 * needs a Move_IFA_NRTT.
 */
using UnityEngine;

/// <summary>
/// Must be the parent of the units, because Move_IFA_NRTT writes groups through transform.parent.
/// </summary>
public class Team : MonoBehaviour
{
    /// <summary>
    /// Ten groups, one per digit key. The writer in Move_IFA_NRTT indexes slots 0 to 11, so each
    /// array needs at least 12 entries. Empty slots are null, and this class only reads them.
    /// </summary>
    public GameObject[] team0;
    public GameObject[] team1;
    public GameObject[] team2;
    public GameObject[] team3;
    public GameObject[] team4;
    public GameObject[] team5;
    public GameObject[] team6;
    public GameObject[] team7;
    public GameObject[] team8;
    public GameObject[] team9;
    /// <summary>
    /// Runs every frame and acts only on the frame a digit key goes down; the else-if chain handles
    /// one digit per frame, the lowest first.
    /// </summary>
    void Update()
    {
        // Control with a digit is the assign command, handled by the units themselves, so recall
        // happens only without Control and the two never act on the same key press.
        if (!Input.GetKey(KeyCode.LeftControl))
        {
            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                // Every direct child is cleared first, so recalling a group replaces the selection
                // rather than adding to it. A child without Move_IFA_NRTT would stop the loop
                // here.
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                // Selection runs in slot order and stops at the first null. Example: team0 = [A,
                // B, null, C] selects A and B but not C. An empty group, or one whose slot 0 is
                // null, leaves nothing selected.
                for (int i = 0; i < team0.Length; i++)
                {
                    if (team0[i] == null)
                        break;
                    // Setting self and then calling Control keeps each unit's CtrlRound in step
                    // with the selection, as CubeChoose does.
                    team0[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team0[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team1.Length; i++)
                {
                    if (team1[i] == null)
                        break;
                    team1[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team1[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team2.Length; i++)
                {
                    if (team2[i] == null)
                        break;
                    team2[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team2[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team3.Length; i++)
                {
                    if (team3[i] == null)
                        break;
                    team3[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team3[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team4.Length; i++)
                {
                    if (team4[i] == null)
                        break;
                    team4[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team4[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team5.Length; i++)
                {
                    if (team5[i] == null)
                        break;
                    team5[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team5[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team6.Length; i++)
                {
                    if (team6[i] == null)
                        break;
                    team6[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team6[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team7.Length; i++)
                {
                    if (team7[i] == null)
                        break;
                    team7[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team7[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                for (int i = 0; i < team8.Length; i++)
                {
                    if (team8[i] == null)
                        break;
                    team8[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team8[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                foreach (Transform child in transform)
                {
                    child.GetComponent<Move_IFA_NRTT>().self = false;
                    child.GetComponent<Move_IFA_NRTT>().Control();
                }
                // team9 follows the same rules: all children are deselected first, and selection
                // stops at the first null slot.
                for (int i = 0; i < team9.Length; i++)
                {
                    if (team9[i] == null)
                        break;
                    team9[i].GetComponent<Move_IFA_NRTT>().self = true;
                    team9[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
        }
    }
}
