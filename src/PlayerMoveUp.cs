/*
 * Raises its object at moveSpeed until it reaches maxHeight. It then plays the Wink animation once
 * and, 1.3 seconds later, stops the animator and loads the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMoveUp : MonoBehaviour
{
    public float moveSpeed;

    public float maxHeight;
    public bool playAnim = false;
    public bool hasAnimPlayed = false;
    public Animator anim;

    void Start()
    {
        
    }
    
    void Update()
    {
        if (gameObject.transform.position.y < maxHeight)
        {
            transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
        }
        else
        {
            playAnim = true;
        }

        if(playAnim && !hasAnimPlayed)
        {
            anim.Play("Wink");

            StartCoroutine(PlayAnimOnce(1.3f));
            // playAnim stays true, so this flag keeps the coroutine from starting again on later
            // frames.
            hasAnimPlayed = true;
        }

    }

    IEnumerator PlayAnimOnce(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        anim.Stop();
        SceneManager.LoadScene("Game");
    }


}
