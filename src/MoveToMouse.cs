/*
 * Walks the player toward the last clicked point. A click picks a new target only while isMoving
 * is false. While canMove is true, set by MapGenerator, the sprite turns to face the target, moves
 * toward it at speed units per second and plays the moving animation. While canMove is false,
 * nothing moves and the moving state is cleared.
 */
using UnityEngine;

public class MoveToMouse : MonoBehaviour
{
    public bool isMoving = false;
    public float speed = 1.5f;
    Vector3 target;
    public bool isFacingRight = false;
    Animator anim;
    /// <summary>
    /// Set by MapGenerator: true after a lumber or boar click, false after a click on anything else
    /// or on empty space.
    /// </summary>
    public bool canMove;
    MapGenerator mapGen;
    GameObject map;

    Vector3 player;

    public float buffer;

    void Start()
    {
        // The target starts at the current position, so nothing moves before the first click.
        target = transform.position;
        anim = GetComponent<Animator>();
        anim.SetBool("IsMoving", false);

        // Needs an object tagged Map that carries MapGenerator.
        map = GameObject.FindWithTag("Map");

        mapGen = map.GetComponent<MapGenerator>();
    }

    void Update()
    {
        mapGen = map.GetComponent<MapGenerator>();
        // x before this frame's movement, used for the facing checks and the else branch.
        float position = transform.position.x;
        if (Input.GetMouseButtonDown(0) && !isMoving)
        {
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeping the player's own z limits movement to the x-y plane.
            target.z = transform.position.z;
        }

        if(!isMoving)
        {
            anim.SetBool("IsMoving", false);
        }
        if (canMove)
        {   
           

            // A 180-degree turn about y mirrors the sprite. The flag makes it flip once per change
            // of side: facing left at x 2 with the target at x 5 turns it right.
            if (!isFacingRight && target.x > position)
            {
                transform.Rotate(0f, 180f, 0f);
                isFacingRight = true;
            }
            if (isFacingRight && target.x < position)
            {
                transform.Rotate(0f, 180f, 0f);
                isFacingRight = false;
            }

            // MoveTowards never overshoots; at speed 1.5 and a 0.02-second frame, a step is 0.03
            // units.
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            
            anim.SetBool("IsMoving", true);
        }
        else if (position == transform.position.x)
        {
            // No movement happened this frame, so the x comparison holds and the moving state is
            // cleared.
            isMoving = false;  
            anim.SetBool("IsMoving", false);
        }
    }
}
