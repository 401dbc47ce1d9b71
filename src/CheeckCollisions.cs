/*
 * Handles a crash through physics contact instead of the manual overlap test. When this object's
 * collider touches anything, it stops the run, places this object just in front of what it hit,
 * shows the crash animation and sets StaticVariables.gameOver.
 */
using UnityEngine;

[System.Serializable]
public class CheeckCollisions : MonoBehaviour
{
    public AudioClip crash;
    private GameObject asrc;
    public GameObject animCrash;

    public GameObject crackDecal;
    
    public void Start ()
    {
        asrc =  GameObject.Find("Main Camera/AudioSRC");
        // The crash animation stays hidden until a collision enables it.
        animCrash.SetActive(false);
    }
    public void OnCollisionEnter (Collision collision)
    {   
        ContactPoint contact = collision.contacts[0];
        Vector3 pos = contact.point;
        
        if (GameObject.Find ("Flying")) {
                Destroy (GameObject.Find ("Flying"));
        }
    
                StaticVariables.speed = 0;
                if (!asrc.audio.isPlaying && asrc.audio.clip.isReadyToPlay) {     
            AudioSource.PlayClipAtPoint(crash, Camera.main.transform.position);
            }
            
                // Uses the same offsets as the block crash: 1.773871 in front of the hit object's
                // z, and 0.51 in front of it for the optional crack decal.
                transform.position = new Vector3 (transform.position.x, transform.position.y, collision.gameObject.transform.position.z - 1.773871f);
                Vector3 camPivotPos = GameObject.Find("Player/CameraPivot").transform.localPosition;
                    camPivotPos.y = -0.28f;
                GameObject.Find("Player/CameraPivot").transform.localPosition = camPivotPos;
                
                if(crackDecal) crackDecal.transform.position = new Vector3 (collision.gameObject.transform.position.x, collision.gameObject.transform.position.y, collision.gameObject.transform.position.z -0.51f);
        animCrash.SetActive(true);
        animCrash.animation.Play();
        animCrash.animation["Take 001"].speed = 1.5f;
        StaticVariables.gameOver = true;
        
    }
}
