/*
 * Relays a pointer release on this object to the parent Button as a click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class cButtonText : MonoBehaviour, IPointerUpHandler
{

	public void OnPointerUp (PointerEventData eventData)
	{
		Button button = this.transform.parent.GetComponent<Button> ();
		button.OnPointerClick (eventData);
	}
}
