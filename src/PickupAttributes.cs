/*
 * Serializable pair of boosts a pickup gives, set in the Inspector and passed to
 * AttributesHandler.PickUpGrabbed.
 */
using UnityEngine;

[System.Serializable]
public class PickupAttributes{

    public float healthBoost;
    public float sizeBoost;
}
