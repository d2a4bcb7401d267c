/*
 * Drives a patrolling enemy that walks along platforms, turns around at walls and ledges, takes
 * damage from missiles and damages the player on contact. Start caches components and six sound
 * sources. FixedUpdate sets the walking velocity, and Update picks the animation from the
 * isHurting and isAttacking flags. The trigger callbacks set those flags, and delayed Invoke calls
 * clear them. The shared static counters in globalCS and CS_StartLevel1 link this enemy to the
 * game state, the player's health and score, and the remaining enemy count.
 */
using UnityEngine;

public class CS_ZombieCleverScript : MonoBehaviour
{
    private Animator animator;
    private Rigidbody2D rbd2;
    
    [Header("Enemy Setting")]
    [SerializeField]
    private float moveSpeed = 5f; //ความเร็วในการเคลื่อนที่
    [SerializeField]
    private int Hits = 5;  // จำนวนการยิงที่ชน

    [Header("Detector Setting")]
    [SerializeField]
    private Transform castPos;  //ต้นกำเนิดของ Raycast
    [SerializeField]
    private float baseCastDist; // ระยะของ Raycast
    private float movespeedVariation;
    private Vector3 baseScale; //สเกลเริ่มต้นของตัวละคร
    private string facingDirection;   // เก็บค่าทิศทาง
    /// <summary>
    /// Last state passed to the Animator; it starts null, so the first ChangeAnimationState call
    /// always plays.
    /// </summary>
    private string currentState;

    private const string LEFT = "left";
    private const string RIGHT = "right";
    private const string ZOMBIE_WALKING = "ZombiePatrol";
    private const string ZOMBIE_HURT = "ZombieHurt";
    private const string ZOMBIE_ATTACKING = "ZombieAttacking";

    private bool isHurting;
    private bool isAttacking;

    [Header("Effect Settings")]
    [SerializeField]
    private GameObject hurtEffect; //Prefab เอฟเฟกต์เวลาโดนยิง
    [SerializeField]
    private Transform efxSp;  // ตำแหน่งต้นกำเนิดของ Effect

    [SerializeField]
    private GameObject puffEffect; //Prefab เอฟเฟกต์เวลาตาย
    [SerializeField]
    private Transform pefxSp;  // ตำแหน่งต้นกำเนิดของ Effect

    [SerializeField]
    private GameObject flower;  //Prefab ดอกไม้

    [SerializeField]
    private GameObject fightingEfx;     //เอฟเฟกต์ Fighting
    [SerializeField]
    private Transform fightSP;         //ตำแหน่งอ้างอิงหมัด

    float fightOffset;
    AudioSource audioZombieHit;
    AudioSource audioFlower;
    AudioSource audioFighting;
    AudioSource audioZbrain;
    AudioSource audioZdestroy;
    AudioSource audioZflesh;

    private GameObject fightClone, fightClone2;

    /// <summary>
    /// Set to 1 after the death reward, so further missiles during the 0.5 s destroy delay add no
    /// more score and lower the enemy count only once.
    /// </summary>
    int pCondition;  //ตัวบอกรางวัล

    void Start()
    {
        // The object needs at least six AudioSource components in this order; with fewer, the
        // indexing throws.
        AudioSource[] allAudios = GetComponents<AudioSource>();
        audioZombieHit = allAudios[0];
        audioFlower = allAudios[1];
        audioFighting = allAudios[2];
        audioZbrain = allAudios[3];
        audioZdestroy = allAudios[4];
        audioZflesh = allAudios[5];

        // Saved once so that ChangeFacingDirection can rebuild the scale from it and repeated
        // flips never compound.
        baseScale = transform.localScale;   //เก็บค่าความสูง-กว้าง ปัจจุบัน
        facingDirection = RIGHT;    // เดิน -> ขวา เริ่มต้น
        rbd2 = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        pCondition = 0;

        // Each enemy gets its own speed, for example 5 + 0.3 = 5.3.
        movespeedVariation = Random.Range(0.01f, 0.5f);  // ทำให้ความเร็วหุ่นยนต์แตกต่างกัน
        moveSpeed += movespeedVariation;
    }

    void Update()
    {
        // Game state 0 or 100 freezes the animation logic; FixedUpdate only stops on 0, so with
        // 100 the body keeps moving.
        if (globalCS.gGameState == 0 || globalCS.gGameState == 100)
        {
            return;
        }

        if (isHurting)
        {
            ChangeAnimationState(ZOMBIE_HURT);
            // One reset at a time, so no leftover one ends a later hurt early.
            if (!IsInvoking("HurtingComplete"))
            {
                Invoke("HurtingComplete", 0.5f);  //ตั้ง isHurting false
            }
            return;
        }

        if (isAttacking)
        {
            ChangeAnimationState(ZOMBIE_ATTACKING);
            // Once per attack, not every frame: one health point, and one reset that ends the
            // attack after 1.5 s unless OnTriggerExit2D ends it first.
            if (!IsInvoking("AttackingComplete"))
            {
                CS_StartLevel1.gPlayerCurrentHealth--;  //ทำให้เลือดของ Player ลดลง
                Invoke("AttackingComplete", 1.5f);  //ตั้ง isAttacking false
            }
            return;
        }

        ChangeAnimationState(ZOMBIE_WALKING);
    }

    void FixedUpdate()
    {
        if (globalCS.gGameState == 0)
        {
            return;
        }

        // The direction is read before the wall and edge check, so after a flip the old direction
        // still drives this physics step and the new one takes effect on the next.
        float moveDirection = moveSpeed;  // เดิน -> ขวา

        if (facingDirection == LEFT)  // เดิน -> ซ้าย
        {
            moveDirection = -moveSpeed;
        }

        // Either check turns the enemy around: a platform ahead, or no ground below the cast
        // origin.
        if (IsHittingWall() || IsNearEdge())
        {
            if (facingDirection == LEFT)   //  เดิน -> ซ้าย  ชนผนัง
            {
                ChangeFacingDirection(RIGHT);
            }
            else if (facingDirection == RIGHT)  //  เดิน -> ขวา ชนผนัง
            {
                ChangeFacingDirection(LEFT);
            }
        }

        // Only the horizontal velocity is zeroed, so gravity still acts while hurt or attacking.
        if (isHurting || isAttacking)
        {
            rbd2.velocity = new Vector2(0, rbd2.velocity.y);
        }
        else
        {
            rbd2.velocity = new Vector2(moveDirection, rbd2.velocity.y);
        }
    }

    private void ChangeFacingDirection(string newDirection)
    {
        // Starting from baseScale keeps y and z at their original values; only the sign of x
        // changes.
        Vector3 newScale = baseScale;

        if (newDirection == LEFT)
        {
            newScale.x = -baseScale.x;  // สเกลกลับด้าน แกน x เดิน LEFT
        }
        else if (newDirection == RIGHT)
        {
            newScale.x = baseScale.x;  // สเกลปกติ แกน x เดิน RIGHT
        }

        transform.localScale = newScale;  // ปรับสเกลใหม่หมด x,y,z

        facingDirection = newDirection;
    }

    private bool IsHittingWall()
    {
        bool val = false;
        float castDist = baseCastDist;

        if (facingDirection == LEFT)
        {
            castDist = -baseCastDist;
        }
        else
        {
            castDist = baseCastDist;
        }

        Vector3 targetPos = castPos.position;
        // The cast reaches baseCastDist in the facing direction, for example 0.5 to the right or
        // -0.5 to the left.
        targetPos.x += castDist;

        Debug.DrawLine(castPos.position, targetPos, Color.green);

        // Only colliders on the Platform layer count as walls.
        if (Physics2D.Linecast(castPos.position, targetPos, 1 << LayerMask.NameToLayer("Platform")))
        {
            val = true;
        }
        else
        {
            val = false;
        }

        return val;
    }

    private bool IsNearEdge()
    {
        bool val = true;
        
        Vector3 targetPos = castPos.position;
        // Straight down from castPos; when nothing on the Platform layer is within reach, the
        // enemy is at a ledge.
        targetPos.y -= baseCastDist;

        Debug.DrawLine(castPos.position, targetPos, Color.red);

        if (Physics2D.Linecast(castPos.position, targetPos, 1 << LayerMask.NameToLayer("Platform")))
        {
            val = false;
        }
        else
        {
            val = true;
        }

        return val;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.CompareTag("Missle"))   // โดนยิง
        {
            audioZombieHit.Play();
            isHurting = true;
            // With the default of 5, the first four missiles leave 4, 3, 2 and 1 and each makes
            // the enemy faster, and the fifth reaches 0 and kills it.
            Hits--;

            if (Hits > 0)  //ยังไม่หมดเลือด
            {
                Instantiate(hurtEffect, new Vector3(efxSp.transform.position.x, efxSp.transform.position.y, transform.position.z), transform.rotation);
                // Each surviving hit adds a further random amount on top of the current speed, so
                // speed only grows.
                movespeedVariation = Random.Range(0.01f, 0.5f);  // ทำให้ความเร็วหุ่นยนต์เพิ่มมาอีกนิด
                moveSpeed += movespeedVariation;
            }
            else  //หมดเลือด
            {
                Instantiate(hurtEffect, new Vector3(efxSp.transform.position.x, efxSp.transform.position.y, transform.position.z), transform.rotation);
                Instantiate(puffEffect, new Vector3(pefxSp.transform.position.x, pefxSp.transform.position.y, transform.position.z), transform.rotation);

                if (pCondition == 0)  //เริ่มต้น = 0 ต่อมา = 1
                {
                    audioFlower.Play();
                    CS_StartLevel1.gPlayerScore += 5;  //รางวัลสำหรับการตาย +5
                    CS_StartLevel1.globalEnemyCount--;  //จำนวนสมาชิก Ememy ตามบท
                    Instantiate(flower, new Vector3(pefxSp.transform.position.x, pefxSp.transform.position.y + 0.25f, transform.position.z), transform.rotation);
                    pCondition = 1;
                }

                // The delay keeps the object alive for 0.5 s, and missiles that land in that time
                // run the death branch again.
                Destroy(gameObject, 0.5f);
            }
        }

        if (collision.gameObject.CompareTag("Player"))  // ปะทะ ผู้เล่น
        {
            isAttacking = true;

            if (facingDirection == LEFT)
            {
                // Shifts the second punch effect toward the facing side.
                fightOffset = -0.25f;
            }
            else
            {
                fightOffset = 0.25f;
            }

            audioFighting.Play();

            // The integer overload excludes the upper bound, so num is 1, 2 or 3, and each value
            // picks one of three sounds.
            int num = Random.Range(1, 4); // ตั้งเสียงต่อยตี

            if (num == 1)
            {
                audioZbrain.Play();
            }
            else if(num == 2)
            {
                audioZdestroy.Play();
            }
            else
            {
                audioZflesh.Play();
            }

            // The clones are kept in fields so OnTriggerExit2D can remove them when the player
            // leaves.
            fightClone = Instantiate(fightingEfx, new Vector3(fightSP.transform.position.x, fightSP.transform.position.y, fightSP.transform.position.z), transform.rotation);
            fightClone2 = Instantiate(fightingEfx, new Vector3(fightSP.transform.position.x + fightOffset, fightSP.transform.position.y + 0.15f, fightSP.transform.position.z), transform.rotation);
            // Contact costs 2 health at once, on top of the point per attack in Update.
            CS_StartLevel1.gPlayerCurrentHealth -= 2;

        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))  // ปะทะ ผู้เล่น
        {
            isAttacking = false;
            // Cancelling the pending reset stops a timer from an earlier contact clearing the flag
            // during a later one.
            CancelInvoke("AttackingComplete");

            Destroy(fightClone);
            Destroy(fightClone2);

        }
    }

    private void ChangeAnimationState(string newState)
    {
        // Skipping repeats means Animator.Play is called only when the state actually changes, not
        // every frame.
        if (currentState == newState) { return; }

        animator.Play(newState);

        currentState = newState;
    }

    private void HurtingComplete()
    {
        isHurting = false;
    }

    private void AttackingComplete()
    {
        isAttacking = false;
    }
}
