/*
 * Derives a ball's combat and movement stats from its uniform scale, and grows that scale as
 * pickups are collected. Start reads the scale into size.currentSize and calls SetAttributes.
 * SetAttributes sets tier from the scale, then writes health, mass, speed and camera values to the
 * Health, Rigidbody, PlayerMovement or BallAI components on the same object. Pickups go through
 * HandleSizeBoost and HandleHealthBoost. Once progress reaches the requirement, IncreaseSize
 * starts GainSize, which pulses the scale, adds one unit, and reruns SetAttributes before
 * AddHealth.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Growth bookkeeping: progressToNextSize collects pickup sizeBoost until it reaches
/// requiredForNextSize, which comes from Constants.GetSizeRequirements for this object.
/// </summary>
[System.Serializable]
public class SizeAttributes
{
    public float currentSize;
    public float progressToNextSize;
    public float requiredForNextSize;
}

public class AttributesHandler : MonoBehaviour
{
    /// <summary>
    /// Chooses PlayerMovement or BallAI as the speed target, and gates the UI updates, the camera
    /// field of view and the analytics events.
    /// </summary>
    public bool isPlayer;

    public SizeAttributes size;
    public float damage;
    public float speed;
    public float health;
    public float decayRate;
    public float forceValue;
    /// <summary>
    /// 1 for scale 1–2, 2 for 3–4, 3 for 5–7; a scale outside these ranges, such as 2.5, keeps the
    /// previous tier.
    /// </summary>
    public int tier;
    public float mass;

    private bool addSize;
    private bool reduceSize;

    private void Start()
    {
        // Only x is read, so the scale is treated as uniform.
        size.currentSize = transform.localScale.x;
        size.progressToNextSize = 0;
        size.requiredForNextSize = Constants.GetSizeRequirements(gameObject);

        SetAttributes();

        // These are static, so every instance's Start writes them.
        Constants.playerMultiplier = 1.5f;
        Constants.enemyMultiplier = 1.5f;
    }

    private void Update()
    {
        if(isPlayer)
        {
            GameController.Instance.uiManager.killsText.text = GetComponent<PlayerStatsHandler>().kills.ToString();
            GameController.Instance.uiManager.sizeValText.text = "Size " + transform.localScale.x.ToString();
            // The bar moves 10% of the remaining gap each frame; with progress 30 of 60 the target
            // is 0.5, so a bar at 0 shows 0.05 after one frame.
            GameController.Instance.uiManager.sizeBar.fillAmount = Mathf.Lerp(GameController.Instance.uiManager.sizeBar.fillAmount, size.progressToNextSize / size.requiredForNextSize, .1f);
        }
    }

    private void UpdateCamSettings()
    {
        // The player's view widens with the tier: 70, 80 and 90 degrees.
        if (isPlayer)
            Camera.main.fieldOfView = 60 + tier * 10;
    }

    public void PickUpGrabbed(PickupAttributes pickup)
    {
        // Size runs first, but GainSize only reaches SetAttributes after 0.4 s of waits, so the
        // health cap below still uses the maximum for the current size.
        HandleSizeBoost(pickup);
        HandleHealthBoost(pickup);

        if(AdsManager.Instance && isPlayer)
        {
            AdsManager.Instance.SetEvent("Pickup Grabbed by Player");
        }
    }

    private void HandleHealthBoost(PickupAttributes pickup)
    {
        // Capped at the health field, the maximum set in HealthSettings; for example max 300,
        // current 250 and boost 100 give 300.
        GetComponent<Health>().health += pickup.healthBoost;
        if(GetComponent<Health>().health > health)
        {
            GetComponent<Health>().health = health;
        }

        StartCoroutine(GetComponent<Health>().SetHealthBar(false));
    }

    private void HandleSizeBoost(PickupAttributes pickup)
    {
        size.progressToNextSize += pickup.sizeBoost;

        // Surplus is not carried over: IncreaseSize resets progress to 0, so progress 70 against
        // 60 starts the next size at 0.
        if(size.progressToNextSize >= size.requiredForNextSize)
        {
            IncreaseSize();
        }
    }

    public void IncreaseSize()
    {
        // Growth happens only below scale 7; at 7 or more no animation starts, but progress is
        // still reset.
        if(transform.localScale.x < 7)
        {
            StartCoroutine(GainSize());
        }
        else if(size.currentSize >= 7)
        {
            size.currentSize = 7;
        }

        // The reset is immediate while GainSize is still animating, so the UI bar falls before the
        // scale changes.
        size.progressToNextSize = 0;
    }

    /// <summary>
    /// Pulses +0.3, then +0.6, each followed by a return to the start size, 0.1 s apart, then
    /// settles at +1; from 2 that is 2.3, 2, 2.6, 2, 3. currentSize only changes at the end, so a
    /// second call during those 0.4 s starts from the same base.
    /// </summary>
    private IEnumerator GainSize()
    {
        float initialSize = size.currentSize;

        transform.localScale = new Vector3(size.currentSize + .3f, size.currentSize + .3f, size.currentSize + .3f);
        yield return new WaitForSeconds(0.1f);
        transform.localScale = new Vector3(initialSize, initialSize, initialSize);
        yield return new WaitForSeconds(0.1f);

        transform.localScale = new Vector3(size.currentSize + 0.6f, size.currentSize + 0.6f, size.currentSize + 0.6f);
        yield return new WaitForSeconds(0.1f);
        transform.localScale = new Vector3(initialSize, initialSize, initialSize);
        yield return new WaitForSeconds(0.1f);

        transform.localScale = new Vector3(size.currentSize + 1, size.currentSize + 1, size.currentSize + 1);
        size.currentSize += 1;

        // The attributes are read from the new scale, so they are set once it is applied.
        SetAttributes();
        // Runs after SetAttributes so it uses the tier of the new size.
        AddHealth();

        if (AdsManager.Instance && isPlayer)
        {
            AdsManager.Instance.SetEvent("Size of Player Boosted");
        }
    }

    private void SetAttributes()
    {
        if (transform.localScale.x >= 1 && transform.localScale.x <= 2)
        {
            tier = 1;
        }
        else if (transform.localScale.x >= 3 && transform.localScale.x <= 4)
        {
            tier = 2;
        }
        else if (transform.localScale.x >= 5 && transform.localScale.x <= 7)
        {
            tier = 3;
        }

        DamageSetting();
        SizeSetting();
        DecayRateSetting();
        ForceValueSetting();
        RigidbodyMassSettings();
        HealthSettings();

        if (isPlayer)
            PlayerSpeedSettings();
        else
            EnemySpeedSettings();

        UpdateCamSettings();
    }

    /// <summary>
    /// Recomputed from the current scale, so each size step can require a different amount.
    /// </summary>
    public void SizeSetting()
    {
        size.requiredForNextSize = Constants.GetSizeRequirements(gameObject);
    }

    private void HealthSettings()
    {
        // Matches whole scales exactly: health is 100 plus 100 per unit. A fractional scale keeps
        // the old value, which is still passed to SetInitialHealth.
        if (transform.localScale.x.Equals(1))
            health = 200;
        else if (transform.localScale.x.Equals(2))
            health = 300;
        else if (transform.localScale.x.Equals(3))
            health = 400;
        else if (transform.localScale.x.Equals(4))
            health = 500;
        else if (transform.localScale.x.Equals(5))
            health = 600;
        else if (transform.localScale.x.Equals(6))
            health = 700;
        else if (transform.localScale.x.Equals(7))
            health = 800;

        GetComponent<Health>().SetInitialHealth(health);
    }

    private void PlayerSpeedSettings()
    {
        // Player speed is 1000 plus 500 per scale unit, for example 3 gives 2500.
        if (transform.localScale.x.Equals(1))
            speed = 1500;
        else if (transform.localScale.x.Equals(2))
            speed = 2000;
        else if (transform.localScale.x.Equals(3))
            speed = 2500;
        else if (transform.localScale.x.Equals(4))
            speed = 3000;
        else if (transform.localScale.x.Equals(5))
            speed = 3500;
        else if (transform.localScale.x.Equals(6))
            speed = 4000;
        else if (transform.localScale.x.Equals(7))
            speed = 4500;

        GetComponent<PlayerMovement>().speed = speed;
    }

    private void EnemySpeedSettings()
    {
        // Enemy speed is 800 plus 200 per scale unit, lower than the player's at every size.
        if (transform.localScale.x.Equals(1))
            speed = 1000;
        else if (transform.localScale.x.Equals(2))
            speed = 1200;
        else if (transform.localScale.x.Equals(3))
            speed = 1400;
        else if (transform.localScale.x.Equals(4))
            speed = 1600;
        else if (transform.localScale.x.Equals(5))
            speed = 1800;
        else if (transform.localScale.x.Equals(6))
            speed = 2000;
        else if (transform.localScale.x.Equals(7))
            speed = 2200;

        GetComponent<BallAI>().speed = speed;
    }

    private void RigidbodyMassSettings()
    {
        // Mass is scale plus one.
        if (transform.localScale.x.Equals(1))
            mass = 2;
        else if (transform.localScale.x.Equals(2))
            mass = 3;
        else if (transform.localScale.x.Equals(3))
            mass = 4;
        else if (transform.localScale.x.Equals(4))
            mass = 5;
        else if (transform.localScale.x.Equals(5))
            mass = 6;
        else if (transform.localScale.x.Equals(6))
            mass = 7;
        else if (transform.localScale.x.Equals(7))
            mass = 8;

        GetComponent<Rigidbody>().mass = mass;
    }

    private void ForceValueSetting()
    {
        // Stored on this component only; nothing in this file applies it to another component.
        if (transform.localScale.x.Equals(1))
            forceValue = 45;
        else if (transform.localScale.x.Equals(2))
            forceValue = 60;
        else if (transform.localScale.x.Equals(3))
            forceValue = 75;
        else if (transform.localScale.x.Equals(4))
            forceValue = 90;
        else if (transform.localScale.x.Equals(5))
            forceValue = 110;
        else if (transform.localScale.x.Equals(6))
            forceValue = 120;
        else if (transform.localScale.x.Equals(7))
            forceValue = 135;
    }

    private void DamageSetting()
    {
        // 100 per scale unit; fractional scales count too, so 2.5 gives 250.
        damage = transform.localScale.x * 100;
    }

    private void DecayRateSetting()
    {
        // Tier 0 leaves the previous rate in place.
        if (tier == 1)
            decayRate = 5;
        else if (tier == 2)
            decayRate = 15;
        else if (tier == 3)
            decayRate = 25;
    }

    /// <summary>
    /// Tops health up to a floor set by the tier: 100, 500 or 1000.
    /// </summary>
    private void AddHealth()
    {
        float healthVal = 0;
        if (tier == 1)
            healthVal = 100;
        else if(tier == 2)
            healthVal = 500;
        else if (tier == 3)
            healthVal = 1000;

        // Passes only the shortfall: tier 2 with current health 320 gives 180, and current health
        // at or above the floor gives 0.
        healthVal = healthVal > GetComponent<Health>().health ? healthVal - GetComponent<Health>().health : 0;

        GetComponent<Health>().SetHealth(healthVal);
    }
}
