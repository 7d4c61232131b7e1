using UnityEngine;

public class WalkRight : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 currRotation = gameObject.transform.rotation.eulerAngles;        
        Debug.Log(currRotation.y);
        // Euler y is read back within 0 to 360, so an exact float compare with 180 can miss near
        // values.
        if ( currRotation.y != 180 ) {
            Debug.Log("Rotate");
        }
	}
}
