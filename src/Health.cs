using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A ball's current health. Another ball that hits it deals that ball's damage and pushes it away;
/// at no health the ball dies, and the last two balls that hit it get the kill and the assist.
/// </summary>
public class Health : MonoBehaviour {

    public float health;
    public bool dead;
    public Image healthBar;

    // The ceiling the bar is measured against, set from AttributesHandler's health for the scale.
    float maxHealth;

    GameObject lastHitBy;
    GameObject hitBefore;

    /// <summary>
    /// Only the first call also fills the health. Later calls, on growth, raise the ceiling and
    /// leave the current health to AttributesHandler.AddHealth and the pickups.
    /// </summary>
    public void SetInitialHealth(float value)
    {
        if (maxHealth == 0)
            health = value;

        maxHealth = value;
        StartCoroutine(SetHealthBar(true));
    }

    public void SetHealth(float amount)
    {
        health += amount;
        StartCoroutine(SetHealthBar(false));
    }

    /// <summary>
    /// Sets the bar at once, or eases it toward the health over 10 frames when not instant.
    /// </summary>
    public IEnumerator SetHealthBar(bool instant)
    {
        for (int i = 0; i < 10 && !instant; i++)
        {
            healthBar.fillAmount = Mathf.Lerp(healthBar.fillAmount, health / maxHealth, .3f);
            yield return null;
        }
        healthBar.fillAmount = health / maxHealth;
    }

    private void OnCollisionEnter(Collision collision)
    {
        AttributesHandler hitter = collision.gameObject.GetComponent<AttributesHandler>();
        if (hitter == null || dead)
            return;

        // The one who hit before the last hitter is the one who gets the assist.
        if (lastHitBy != collision.gameObject)
        {
            hitBefore = lastHitBy;
            lastHitBy = collision.gameObject;
        }

        health -= hitter.damage;
        StartCoroutine(SetHealthBar(true));

        // Control is taken away for a moment so the push is not overwritten by the steering.
        Vector3 push = transform.position - collision.transform.position;
        push.y = 0;
        GetComponent<Rigidbody>().AddForce(push.normalized * hitter.forceValue, ForceMode.Impulse);
        if (GetComponent<PlayerMovement>())
            GetComponent<PlayerMovement>().canControl = false;
        else
            GetComponent<BallAI>().canControl = false;

        if (health <= 0)
            Die();
    }

    private void Die()
    {
        dead = true;
        if (GetComponent<PlayerMovement>())
            GetComponent<PlayerMovement>().dead = true;
        else
            GetComponent<BallAI>().dead = true;

        // Only the player's own stats pay XP and coins; an AI ball just counts.
        PlayerStatsHandler killer = lastHitBy.GetComponent<PlayerStatsHandler>();
        if (killer.isPlayer)
            killer.UpdateKills();
        else
            killer.kills++;

        string assister = "";
        if (hitBefore)
        {
            PlayerStatsHandler assistant = hitBefore.GetComponent<PlayerStatsHandler>();
            if (assistant.isPlayer)
                assistant.UpdateAssists();
            else
                assistant.assists++;
            assister = assistant.playerName;
        }

        GameController.Instance.uiManager.SetKillInfo(killer.playerName, assister, GetComponent<PlayerStatsHandler>().playerName, hitBefore);
        Constants.activePlayers--;
        GameController.Instance.poolingManager.RemoveObject(gameObject);
    }
}
