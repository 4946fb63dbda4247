/*
 * Deals 10 damage to one assigned target when the left mouse button is released, but only if a
 * countdown decremented each frame has reached zero and the target is within 10 units and in
 * front.
 */
using UnityEngine;
public class PlayerAttack : MonoBehaviour
{
    public GameObject target;
    public float AttackTimer;
    public float CoolDown;
    // Use this for initialization
    void Start()
    {
        AttackTimer = 1;
        CoolDown = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (AttackTimer > 0)
        {
            AttackTimer -= Time.deltaTime;
        }
        // Clamping at zero lets the exact equality check below succeed.
        if (AttackTimer < 0)
        {
            AttackTimer = 0;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (AttackTimer == 0)
            {
                Attack();
            }
            // Every release restarts the cooldown, even when no attack fired.
            AttackTimer = CoolDown;
        }
    }
    void Attack()
    {
        float distance = Vector3.Distance(target.transform.position, transform.position);

        Vector3 dir = (target.transform.position - transform.position).normalized;
        float direction = Vector3.Dot(dir, transform.forward);
        Debug.Log(direction);
        if (distance < 10 && direction > 0)
        {
            EnemyHealth es = (EnemyHealth)target.GetComponent("EnemyHealth");
            es.AddjustCurrentHealth(-10);
        }
    }
}
