/*
 * Checks, for one obstacle block, whether the block overlaps the player once it has come up to the
 * player, and reacts to a hit. A hit either spends a hammer to smash the block or ends the run.
 * Start caches scene objects found by hierarchy path, so those objects must exist when the block
 * spawns. A crash sets StaticVariables.preGameOver, which stops every block's check, strips the
 * control components from MAIN_CONTROLLER and gives the crash animation object to a DropOnGround
 * component on the player.
 */
using UnityEngine;

[System.Serializable]
public class BlockCollision : MonoBehaviour
{   
    private GameObject player;
    private GameObject flying;
    private AudioClip crash;
   
    private GameObject asrc;
    private GameObject FlyingCrashPivot;
    private GameObject animCrash;
    /// <summary>
    /// Latches true once an overlap is seen and is never reset, because the component is removed
    /// soon after.
    /// </summary>
    private bool detectCol;
    private GameObject mainCamera;
    private GameObject camPivot;
    private GameObject mainCont;
    private GameObject bCrash;
    
    
        private GameMaterials gameMaterialsComp;
       
        
      
    
    public void Start ()
    {   
        animCrash = GameObject.Find("Player/FlyingCrashPivot/FlyingCrash");
        player = GameObject.Find("Player");
        flying = GameObject.Find("Player/Flying");
        
        asrc =  GameObject.Find("Main Camera/CrashSound");
        bCrash =  GameObject.Find("Main Camera/BlockCrashSound");
        detectCol = false;
        mainCamera = GameObject.Find("Main Camera");
        camPivot = GameObject.Find("Player/CameraPivot");
        mainCont = GameObject.Find("MAIN_CONTROLLER");
        gameMaterialsComp = (GameMaterials)mainCont.GetComponent("GameMaterials");
    }
    
    

       
    
     
    public void Update () {
    
    // Once any block has caused a crash, no block tests for overlap again.
    if(!StaticVariables.preGameOver){
    // The overlap test only runs after the block's z drops below 1.8.
    if(!(transform.position.z>=1.8f)){
     
        // Two passes test the player's right edge (x + 0.2) and left edge (x − 0.2). A hit needs
        // either edge strictly inside the block's 1-unit span, with the player's foot height (y −
        // 0.62) strictly inside the block's vertical span. For example, with the block at x 0 and
        // the player at x 0.6, the right edge misses (0.8 ≥ 0.5) but the left edge hits (0.4).
        if(player.transform.position.x+0.2f>= transform.position.x+0.5f){
         }
        else{
            if(player.transform.position.x+0.2f<= transform.position.x-0.5f){
         }
        else{
            if(player.transform.position.y-0.62f>= transform.position.y+0.5f){
         }
        else{
            if(player.transform.position.y-0.62f<= transform.position.y-0.5f){
         }
        else{
                    
        
            detectCol = true;
            
          }
         }
         }
         }
         
        if(player.transform.position.x-0.2f>= transform.position.x+0.5f){
         }
        else{
            if(player.transform.position.x-0.2f<= transform.position.x-0.5f){
         }
        else{
            if(player.transform.position.y-0.62f>= transform.position.y+0.5f){
         }
        else{
            if(player.transform.position.y-0.62f<= transform.position.y-0.5f){
         }
        else{
            detectCol = true;
            }
        }
        }
        }
            
            
             // With no overlap on the first frame the block is in range, the checker removes
             // itself, so a block the player has already cleared can never hit later.
             if(!detectCol)
                Destroy(this); 
                
        
        
      }
     }
     // The else below pairs with the inner bonusHammer test, so it runs only on a hit with no
     // hammer left.
     if(detectCol)
     if(StaticVariables.bonusHammer>0) {
      
         // One hammer is spent per smashed block, and the lifetime count stored in PlayerPrefs
         // grows by one.
         StaticVariables.bonusHammer--;
               
         
         int blocksCrashed =PlayerPrefs.GetInt("Statistics_BlocksCrashed");
         blocksCrashed++;
         PlayerPrefs.SetInt("Statistics_BlocksCrashed",blocksCrashed);
         
        // A separate cracked-block object takes the block's place with its own motion component,
        // since the block itself is destroyed at the end of this branch.
        GameObject crackedBlockObj = (GameObject)Instantiate(gameMaterialsComp.blockCracked, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        crackedBlockObj.AddComponent("MoveCrackedBlock");
        
               // The smash sound is not restarted while it is still playing or before its clip is
               // ready.
               if (!bCrash.audio.isPlaying && bCrash.audio.clip.isReadyToPlay) {     
                bCrash.audio.Play();
                }
        
        crackedBlockObj.animation["idle"].speed = 1;
        crackedBlockObj.animation.Play();                      
       
        Destroy(gameObject);
     } 
     else{
                // Crash path: zeroing speed and removing the speed, reverse-control and input
                // components from the main controller freezes the run.
                StaticVariables.speed = 0;
                

               AB_Accelerate abAccelComp = (AB_Accelerate)mainCont.GetComponent("AB_Accelerate");
               if(abAccelComp) Destroy(abAccelComp);
                    
               AB_ReverseControl abRevCtrlComp=(AB_ReverseControl)mainCont.GetComponent("AB_ReverseControl");
                if(abRevCtrlComp) Destroy(abRevCtrlComp);
                
                PlayerControl pctrlComp =(PlayerControl)mainCont.GetComponent("PlayerControl");
                if(pctrlComp) Destroy(pctrlComp);  
                
                flying.SetActive(false);

                if (!asrc.audio.isPlaying && asrc.audio.clip.isReadyToPlay) {     
                    asrc.audio.Play();
                 }

                // Puts the player 1.7738710 units in front of the block along z and lowers the
                // camera pivot to −0.28.
                player.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y, transform.position.z - 1.7738710f);
                
                Vector3 camPivotPos = camPivot.transform.localPosition;
                    camPivotPos.y = -0.28f;
                camPivot.transform.localPosition = camPivotPos;
                
                // The crack decal is parented to the block and offset 0.51 on local x, so it moves
                // with the block.
                GameObject crackObj = (GameObject)Instantiate(gameMaterialsComp.crackDecal, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                crackObj.transform.parent = transform;
                crackObj.transform.localPosition = new Vector3(0.51f, 0, 0);
                // Setting preGameOver here stops every block and bonus overlap check from then on.
                StaticVariables.preGameOver = true;
                
                
                StaticVariables.FlyingCrashPivot.SetActive(true);
                  GameObject animCrash =   StaticVariables.FlyingCrashPivot.transform.GetChild(0).gameObject;
                  
                  
                animCrash.animation["Take 001"].speed = 1.5f;
                            animCrash.animation.Play();
                  
   
            
     
                GameObject hologramPivot = GameObject.Find("Player/GameOverCenter");
                hologramPivot.AddComponent("RotateGameOverHologram");
                
                // DropOnGround is given the crash animation object; this checker then removes
                // itself.
                player.AddComponent("DropOnGround");
                    DropOnGround dp =(DropOnGround)player.GetComponent("DropOnGround");
                    dp.animFlying =animCrash;
                

                        Destroy(this); 
     }
            
            
    }
}
