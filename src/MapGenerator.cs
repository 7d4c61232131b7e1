/*
 * Builds a level from a text asset at start, then turns clicks on its objects into resource
 * pickups. Start reads the asset line by line and spawns a tile, boar or lumber object for each
 * matching character, at a cursor that steps right per character and up per line. It names the
 * boar and lumber objects so Update's raycast can tell them apart. Update grants Wood or Food
 * through a ResourceManager on this object and lets the player's MoveToMouse move. Clicks are then
 * held while the player is flagged as moving, and a lumber click also starts a timed harvest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapGenerator : MonoBehaviour
{
    /// <summary>
    /// Cell codes read from the level file; Start's switch spawns objects for the tile, boar and
    /// lumber codes.
    /// </summary>
    public const char boar = 'b';
    public const char lumber = 'l';
    public const char ore = 'o';
    public const char fish = 'f';
    public const char tile = '-';
    public const char rope = 'r';
    public GameObject oreSprite;
    public GameObject lumberSprite;
    public GameObject boarSprite;
    public GameObject raftSprite;
    public GameObject fishSprite;
    public GameObject tileSprite;
    /// <summary>
    /// Asset path under a Resources folder, without extension, loaded as a TextAsset in Start.
    /// </summary>
    public string FileName = "level1";

    public bool canClick = true;
    public float harvestTime;
    public bool isHarvesting;
    
    /// <summary>
    /// Half the width of the latest tile's BoxCollider, recomputed after every character.
    /// </summary>
    float offset;
    /// <summary>
    /// Each cell step is offset minus this value: a tile collider 2 wide gives offset 1 and a step
    /// of 0.8.
    /// </summary>
    public float offsetModifier = 0.2f;
    Vector3 location;
    GameObject emptySprite;

    MoveToMouse mtm;

    GameObject player;

    bool isMoving;

    /// <summary>
    /// Runs when this object's own collider is clicked, and logs this component.
    /// </summary>
    private void OnMouseDown()
    {
        Debug.Log(this);
    }
    private void Start()
    {
        // Needs an object tagged Player that carries MoveToMouse; without one, GetComponent runs
        // on null and throws.
        player = GameObject.FindWithTag("Player");
        mtm = player.GetComponent<MoveToMouse>();

        location = transform.position;
        TextAsset textFile = (TextAsset) Resources.Load(FileName, typeof (TextAsset));
        
        try
        {
            // If the asset is not found, Resources.Load returns null, textFile.text throws, and
            // the catch below logs it.
            System.IO.StringReader reader = new System.IO.StringReader(textFile.text);

            while (reader.Peek() != -1)
            {  
                // Only text before the first slash is laid out, so "--b-/note" yields the four
                // cells "--b-".
                string line = reader.ReadLine().Split(new char[] { '/' })[0];

                for (int i = 0; i < line.Length; i++)
                {   
                    switch (line[i])
                    {
                        case tile:
                            // tileSprite is replaced by the new instance, so later tiles clone the
                            // previous clone and the offset below reads the latest tile's
                            // collider.
                            tileSprite = Instantiate(tileSprite, location, Quaternion.identity);

                            break;
                        case boar:
                            boarSprite = Instantiate(boarSprite, location, Quaternion.identity);

                            if (boarSprite.GetComponent<Collider>() == null)
                            {
                                boarSprite.AddComponent<BoxCollider>();
                            }
                            // Setting a component's name renames its GameObject, which is the name
                            // Update switches on after a raycast hit.
                            boarSprite.GetComponent<Collider>().name = "Boar";
                            break;
                        case lumber:
                            lumberSprite = Instantiate(lumberSprite, location, Quaternion.identity);

                            if (lumberSprite.GetComponent<Collider>() == null)
                            {
                                lumberSprite.AddComponent<BoxCollider>();
                            }
                            lumberSprite.GetComponent<Collider>().name = "Lumber";
                            break;

                        default:
                            break;
                    }
                    
                    // Runs for every character, including ones with no case. Unknown characters
                    // therefore leave an empty cell. If tileSprite has no BoxCollider, this throws
                    // and the rest of the layout stops.
                    offset = tileSprite.GetComponent<BoxCollider>().size.x / 2;
                    location = new Vector2(location.x + offset-offsetModifier, location.y);

                }
                // Returns x to this object's position and adds to y, so later lines of the file
                // are placed higher.
                location = new Vector2(transform.position.x, location.y + offset - offsetModifier);

            }
        }

        catch(Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    void Update()
    {
        // Fetched each frame; the player must keep its MoveToMouse component.
        mtm = player.GetComponent<MoveToMouse>();
        isMoving = mtm.isMoving;
        Debug.Log("moving" + isMoving);
        // canClick comes back whenever the player is stationary, so clicks are handled on exactly
        // the frames where isMoving is false.
        if(!isMoving)
        {
            canClick = true;
        }
        if (!isMoving && canClick)
        {
            if(Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit hitInfo;

                // Uses 3D physics up to 100 units, matching the BoxColliders added in Start.
                if(Physics.Raycast(ray, out hitInfo, 100))
                {
                    Debug.DrawLine(ray.origin, hitInfo.point);

                    Debug.Log("Hit object: " + hitInfo.collider.gameObject.name);
                    
                    switch(hitInfo.collider.gameObject.name)
                    {
                        case "Lumber":
                            // Expects a ResourceManager on this same GameObject; otherwise
                            // GetComponent returns null and this call throws outside any catch.
                            GetComponent<ResourceManager>().PickUpResource("Wood");
                            // Lets MoveToMouse walk toward the target it picked from this same
                            // click.
                            mtm.canMove = true;
                            // Blocks new clicks until the player's isMoving flag reads false
                            // again.
                            canClick = false;
                            // The harvest starts only if the player is not flagged as moving at
                            // this moment.
                            if(!mtm.isMoving)
                            {
                                StartCoroutine(Harvest(harvestTime));
                            }
                            
                            break;
                        case "Boar":
                            GetComponent<ResourceManager>().PickUpResource("Food");
                            mtm.canMove = true;
                            canClick = false;
                            break;
                        default:
                            // Clicking any other collider, or nothing at all (below), disables
                            // player movement.
                            mtm.canMove = false;
                            break;
                    }
                }
                else
                {
                    mtm.canMove = false;
                }
                
            }
            
        }
    }

    /// <summary>
    /// Marks a harvest for waitTime seconds of scaled game time, then clears the player's isMoving
    /// flag, which frees clicks in Update.
    /// </summary>
    IEnumerator Harvest(float waitTime)
    {
        mtm = player.GetComponent<MoveToMouse>();
        isHarvesting = true;
        yield return new WaitForSeconds(waitTime);
        isHarvesting = false;
        mtm.isMoving = false;
        Debug.Log("coroutine done");
    }


}
