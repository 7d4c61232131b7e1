/*
 * Moves its object along its local forward axis at moveSpeed units per second.
 */
using UnityEngine;

public class MoveRaft : MonoBehaviour
{
    public float moveSpeed;

    void Start()
    {
        
    }

   
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
    }
}
