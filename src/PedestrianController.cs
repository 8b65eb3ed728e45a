/*
 * Animates a pedestrian from traffic AI inputs and turns contact with cars into a penalty for the
 * player. Start gives two callbacks to the TSTrafficAI on the same object. OnAIUpdate stores a
 * speed and a direction, and Update passes them to Locomotion each frame. The collision and
 * trigger handlers pin the body in place, and they pause or resume the parent's minimalMove.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour
{
    protected Animator animator;
    private float speed;
    public float direction;


    Locomotion locomotion;
    Rigidbody body;
    public bool isPedestrian;
    private SWS.minimalMove parentMove;
    public bool instantGameOver;

    private Vector3 lastPos;
    private Rigidbody parentRigid;

    void Start()
    {

        body = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();

        locomotion = new Locomotion(animator);
        TSTrafficAI trafficAI = GetComponent<TSTrafficAI>();
        trafficAI.OnUpdateAI = OnAIUpdate;
        trafficAI.UpdateCarSpeed = UpdateSpeed;
        // The object must have a parent, because both lookups go through transform.parent; a
        // missing minimalMove is tolerated by the null checks later on.
        parentRigid = transform.parent.GetComponent<Rigidbody>();
        parentMove = transform.parent.GetComponent<SWS.minimalMove>();
    }

    /// <summary>
    /// Reported to the AI as the car speed. It is the body's world z velocity, so motion along the
    /// other axes does not count.
    /// </summary>
    void UpdateSpeed(out float carSpeed)
    {
        carSpeed = body.velocity.z;
    }

    void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
    {
        // Brake is taken from throttle and the result is held between 0 and 1. Throttle 0.8 and
        // brake 0.3 give 0.5, and any brake above throttle gives 0.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }

    void Update()
    {
        if (animator)
        {

            // This runs every frame, so the FreezeAll or None set by the collision handlers lasts
            // only until the next Update while an animator exists.
            if (body.constraints != RigidbodyConstraints.FreezeRotation)
            {
                body.constraints = RigidbodyConstraints.FreezeRotation;
            }
            // Steering is scaled to degrees, so a steering of -1 becomes -45.
            locomotion.Do(speed, 45.0f * direction);
        }
        lastPos = transform.position;
    }

    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Car")
        {
            body.constraints = RigidbodyConstraints.None;
            body.mass = 1f;
            if (parentMove != null)
            {
                parentMove.enabled = true;
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Car")
        {
            // A car hit pins the pedestrian and makes it very heavy. The damage penalty below is
            // skipped when the combo is bought or no GameManager exists.
            body.constraints = RigidbodyConstraints.FreezeAll;
            body.mass = 100000;

            if (GameConstants.ComboPurchased)
            {
                return;
            }

            if (GameManager.gameManager == null)
            {
                return;
            }
            GameManager.gameManager.ignoredRule = true;
            GameManager.gameManager.currentDamage--;
            GameConstants.signaldemage++;
            GameManager.gameManager.notificationTime = 5;
            if (instantGameOver)
            {
                // With instantGameOver, any hit drops damage straight to zero, so the loss check
                // fires unless revive is on.
                GameManager.gameManager.currentDamage = 0;
            }
            UIManager.ui.UpdateDamage();

            if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn)
            {
                GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
                print("death from here");
            }

        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Car")
        {
            body.constraints = RigidbodyConstraints.FreezeAll;
            body.mass = 100000;
            if (parentMove != null)
            {
                // Stops the parent's path movement while a car overlaps the trigger;
                // OnCollisionExit enables it again.
                parentMove.enabled = false;
            }
        }
    }
}
