using UnityEngine;

public class MissileTracker2 : MonoBehaviour
{
    private Transform target;
    private Rigidbody2D rb;
    [SerializeField] private float bulletSpeed = 500f;
    [SerializeField] private float rotateSpeed = 500f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // The target is looked up here, and again in FixedUpdate once it is destroyed. An object
        // tagged Player2 must exist when the missile starts.
        target = GameObject.FindGameObjectWithTag("Player2").transform;
    }

    private void FixedUpdate()
    {
        // The spawner brings a destroyed ship back a frame later; until then the missile flies on.
        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player2")?.transform;
            if (target == null)
            {
                return;
            }
        }
        Vector2 direction = (Vector2)target.position - rb.position;
        direction.Normalize();

        // The z of the cross product is the sine of the heading-to-target angle, and its sign
        // picks the turn direction.
        float rotateAmount = Vector3.Cross(direction, transform.up).z;

        rb.angularVelocity = -rotateAmount * rotateSpeed;

        // Velocity is reset every physics step, so the launch force only sets the first frame.
        rb.velocity = transform.up * bulletSpeed;
    }
}
