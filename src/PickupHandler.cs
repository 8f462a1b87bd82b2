/*
 * When a Player or Enemy enters the pickup's trigger, hands the boosts to that object's
 * AttributesHandler and lowers the shared Constants.activePickups count so PickupsController can
 * refill; for the player it also shows a popup and plays a sound.
 */
using UnityEngine;

public class PickupHandler : MonoBehaviour {

    public PickupAttributes pickup;

    public AudioClip pickupClip;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy" || other.tag == "Player")
        {
            other.GetComponent<AttributesHandler>().PickUpGrabbed(pickup);
            Constants.activePickups--;

            if(other.tag=="Player")
            {
                GameController.Instance.uiManager.pickupPopup.SetActive(true);
                GameController.Instance.uiManager.popupHealthText.text = pickup.healthBoost.ToString("F0");
                GameController.Instance.uiManager.popupSizeText.text = pickup.sizeBoost.ToString("F0");
                GameController.Instance.uiManager.GetComponent<AudioSource>().PlayOneShot(pickupClip);
            }
            // Removes the parent object, not only this trigger.
            Destroy(transform.parent.gameObject);
        }
    }
}
