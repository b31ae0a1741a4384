/*
 * A trigger two levels below a unit picks its enemy: the first object entering becomes Emery with
 * key set to H, and leaving clears it.
 */
using UnityEngine;

public class EnterSee : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (transform.parent.parent.GetComponent<Attack_IFA_NRTT>().Emery == null)
		{
			transform.parent.parent.GetComponent<Attack_IFA_NRTT>().Emery = other.gameObject;
			transform.parent.parent.GetComponent<Attack_IFA_NRTT>().key = KeyCode.H;
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Only the object currently held as Emery is cleared, so other objects leaving do not drop
		// the target.
		if (transform.parent.parent.GetComponent<Attack_IFA_NRTT>().Emery == other.gameObject)
		{
			transform.parent.parent.GetComponent<Attack_IFA_NRTT>().Emery = null;
		}
	}
}
