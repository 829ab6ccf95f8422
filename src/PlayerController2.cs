/*
 * Drives player two's ship: Update reads Horizontal2, Vertical2 and Fire2 and wraps the ship
 * vertically, FixedUpdate applies the stored motion, and LateUpdate snaps its facing on arrow-key
 * presses. Fire2 launches a laser from the barrel, or a Missile2 after a Pickup trigger; a PickUp
 * trigger sets hasflag1 and raises shot force.
 */
using UnityEngine;

public class PlayerController2 : MonoBehaviour
{
    private Rigidbody2D rb;
    private float dirX;
    private float dirY;
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float bulletSpeed = 500f;
    [SerializeField] private float rotateSpeed = 500f;
    private bool facingRight = true;
    /// <summary>
    /// Once a Pickup trigger sets it, nothing resets it, so every later Fire2 press launches a
    /// missile.
    /// </summary>
    private bool hasMissile = false;
    private Vector3 localScale;
    public static bool hasflag1;
    public Transform barrel;
    public Rigidbody2D lazer;
    public Rigidbody2D Missile2;
    Renderer m_renderer;
    // Start is called before the first frame update
    void Start()
    {
        localScale = transform.localScale;
        rb = GetComponent<Rigidbody2D>();
        m_renderer = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // A speed per second; FixedUpdate scales it by its own step, so the frame rate does not
        // change it.
        dirX = Input.GetAxis("Horizontal2") * moveSpeed;
        dirY = Input.GetAxis("Vertical2") * moveSpeed;

        // Neither Fire nor FireMissile changes hasMissile, so a single press triggers only one of
        // the two branches.
        if (Input.GetButtonDown("Fire2") && hasMissile == false)
        {
            Fire();
        }

        if (Input.GetButtonDown("Fire2") && hasMissile == true)
        {
            FireMissile();
        }

        ScreenWrap();
    }

    private void FixedUpdate()
    {
        // Time.deltaTime here equals the fixed step: moveSpeed 5 at full axis with a 0.02 s step
        // moves the ship 0.1 units per step.
        transform.position = new Vector2(transform.position.x + dirX * Time.deltaTime, transform.position.y + dirY * Time.deltaTime);
    }

    private void LateUpdate()
    {
        CheckWhereToFace();
    }
    private void ScreenWrap()
    {
        var cameraView = Camera.main.WorldToViewportPoint(this.transform.position);
        var newPos = transform.position;

        // Only vertical exits wrap; the ship can leave the view sideways.
        if (cameraView.y > 1 || cameraView.y < 0)
        {
            // The ship comes in at the opposite edge, as far inside the view as it went past this
            // one, so it is not sent back on the next frame.
            cameraView.y = Mathf.Repeat(cameraView.y, 1);
            // For example, viewport y 1.2 maps to 0.2, and -0.05 maps to 0.95.
            newPos.y = Camera.main.ViewportToWorldPoint(cameraView).y;
        }

        transform.position = newPos;

        if (m_renderer.isVisible)
        {
            return;
        }
    }

    void CheckWhereToFace()
    {
        if (dirX > 0)
        {
            facingRight = true;
        }
        else if (dirX < 0)
        {
            facingRight = false;
        }

        if (((facingRight) && (localScale.x < 0)) || ((!facingRight) && (localScale.x > 0)))
        {
            localScale.x *= -1;
        }

        // Arrow presses snap the rotation to fixed angles: up 90, down -90, left 180, right 0.
        if (Input.GetKeyDown("up"))
        {
            transform.eulerAngles = new Vector3(0, 0, 90);
        }
        if (Input.GetKeyDown("down"))
        {
            transform.eulerAngles = new Vector3(0, 0, -90);
        }
        if (Input.GetKeyDown("left"))
        {
            transform.eulerAngles = new Vector3(0, 0, 180);
        }
        if (Input.GetKeyDown("right"))
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }
    void Fire()
    {
        Rigidbody2D bullet = Instantiate(lazer, barrel.position, barrel.rotation);
        bullet.AddForce(barrel.up * bulletSpeed);
    }
    void FireMissile()
    {
        Rigidbody2D bullet = Instantiate(Missile2, barrel.position, barrel.rotation);
        bullet.AddForce(barrel.up * bulletSpeed);
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // CompareTag is case-sensitive, so PickUp and the missile's Pickup tag are separate
        // triggers.
        if(other.gameObject.CompareTag("PickUp"))
        {
            Destroy(other.gameObject);
            hasflag1 = true;
            // Each PickUp touched adds another 800, so the default 500 becomes 1300, then 2100.
            bulletSpeed += 800f;
        }
        if (other.gameObject.CompareTag("Pickup"))
        {
            Destroy(other.gameObject);
            hasMissile = true;
        }

    }
}
