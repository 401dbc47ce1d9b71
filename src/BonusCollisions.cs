/*
 * Handles pickups that approach the player. Each frame it runs the same edge-overlap test as the
 * obstacle blocks, and on a hit applies the effect chosen by gameItemId, then shatters the pickup
 * and removes itself. Ids 1 and 2 add an ability component to MAIN_CONTROLLER, 3 adds a hammer, 4
 * hands the object to a Warp component on the player, and 5 to 8 add points and flash a score
 * label. Effects act through StaticVariables and components added to shared scene objects rather
 * than through direct calls.
 */
using UnityEngine;

[System.Serializable]
public class BonusCollisions : MonoBehaviour
{
    private GameObject player;
    private GameObject flying;
    private AudioClip crash;
    private GameObject BonusSnd;
    private GameObject ABonusSnd;
    private GameObject pickedCoinSnd;
    private GameObject objPlane003;
    private GameObject animCrash;

    private GameObject crackDecal;
    
    /// <summary>
    /// Set once an overlap is seen; the component is destroyed on that same frame, so it never
    /// needs resetting.
    /// </summary>
    private bool detectCol;
    private GameObject mainCamera;
    private GameObject camPivot;
    private GameObject mainCont;
        
        private GameMaterials gameMaterialsComp;
     /// <summary>
     /// Selects the pickup effect. Values outside 1 to 8 still shatter the pickup but apply nothing
     /// else.
     /// </summary>
     public int gameItemId;
     /// <summary>
     /// Label plane under the camera that shows which score value was just collected.
     /// </summary>
     private GameObject ScorePlaneInfo;
    
    public void Start ()
    {
        crackDecal = GameObject.Find("Decal");
        
        animCrash = GameObject.Find("Player/FlyingCrashPivot/FlyingCrash");
        player = GameObject.Find("Player");
        flying = GameObject.Find("Player/Flying");
        BonusSnd = GameObject.Find("Main Camera/BonusSound");
        ABonusSnd = GameObject.Find("Main Camera/AntiBonusSound");
        pickedCoinSnd = GameObject.Find("Main Camera/PickedCoin");
        detectCol = false;
        mainCamera = GameObject.Find("Main Camera");
        camPivot = GameObject.Find("Player/CameraPivot");
        mainCont = GameObject.Find("MAIN_CONTROLLER");
        
        gameMaterialsComp = (GameMaterials)mainCont.GetComponent("GameMaterials");
        
        ScorePlaneInfo = GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");
        
        
    }
    
        
    
     
    public void Update () {
    if(!StaticVariables.preGameOver)
    if(!(transform.position.z>=1.3f)){
            // Same test as for blocks: a hit needs either player edge (x ± 0.2) strictly inside
            // the pickup's span of x − 0.5 to x + 0.5, with y − 0.62 inside its vertical span.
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
        
      }
     
     if(detectCol){
     
     
     
     // Ids 1 and 2 add their ability only when neither ability is already present, so the two
     // never stack. The sound plays even when nothing is added.
     if(gameItemId==1){
        if(!mainCont.GetComponent("AB_Accelerate") && !mainCont.GetComponent("AB_ReverseControl"))
        mainCont.AddComponent("AB_Accelerate"); 
        ABonusSnd.audio.Play();
        }
        
        if(gameItemId==2){
        if(!mainCont.GetComponent("AB_Accelerate") && !mainCont.GetComponent("AB_ReverseControl"))
        mainCont.AddComponent("AB_ReverseControl"); 
        ABonusSnd.audio.Play();
         
       }
       
       if(gameItemId==3)
         {
            // Hammers are capped at three, the most icons the hammer display draws.
            StaticVariables.bonusHammer++;
              if(StaticVariables.bonusHammer>3)
              StaticVariables.bonusHammer = 3;
         
         
           BonusSnd.audio.Play();
        }
        
        
        
        if(gameItemId == 4){
        
        // The warp pickup passes itself as the portal and skips the shatter effect below, so the
        // object stays intact.
        player.AddComponent ("Warp");
           Warp warp = (Warp)player.GetComponent("Warp");
           warp.portal = gameObject;
         
        Destroy(this);
        }
        
         // Ids 5 to 8 award 200, 400, 1000 and 2000 points. Each makes the label fully opaque and
         // moves its texture offset y to 0.8, 0.6, 0.4 or 0.2, which shows a different part of the
         // label texture.
         if(gameItemId == 5){
                

                      Color scrCol  = ScorePlaneInfo.renderer.material.color;
            
                      scrCol.a = 1.0f;               
          ScorePlaneInfo.renderer.material.color =scrCol;
                      
                      Vector2 offsUV = ScorePlaneInfo.renderer.material.mainTextureOffset;
                      offsUV.y = 0.8f;               
          ScorePlaneInfo.renderer.material.mainTextureOffset =offsUV;
                      
                      
                      
                      // An existing HideScoresBar is destroyed and a fresh one added, so a quick
                      // second pickup starts it over instead of letting the earlier one carry on.
                      if(ScorePlaneInfo.GetComponent("HideScoresBar")==null){
                      ScorePlaneInfo.AddComponent("HideScoresBar");
                      
                      }
                      else{
                       Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
                       ScorePlaneInfo.AddComponent("HideScoresBar");
                       
                      }
                      
                      StaticVariables.playerScore+=200;
                         pickedCoinSnd.audio.Play();
         
        
        }
        
         if(gameItemId == 6){
                

                      Color scrCol  = ScorePlaneInfo.renderer.material.color;
            
                      scrCol.a = 1.0f;               
          ScorePlaneInfo.renderer.material.color =scrCol;
                      
                      Vector2 offsUV = ScorePlaneInfo.renderer.material.mainTextureOffset;
                      offsUV.y = 0.6f;               
          ScorePlaneInfo.renderer.material.mainTextureOffset =offsUV;
                        if(ScorePlaneInfo.GetComponent("HideScoresBar")==null){
                      ScorePlaneInfo.AddComponent("HideScoresBar");
                      
                      }
                      else{
                       Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
                       ScorePlaneInfo.AddComponent("HideScoresBar");
                       
                      }
                      
                        StaticVariables.playerScore+=400;
                         pickedCoinSnd.audio.Play();
         
        
        }
         if(gameItemId == 7){
                

                      Color scrCol  = ScorePlaneInfo.renderer.material.color;
            
                      scrCol.a = 1.0f;               
          ScorePlaneInfo.renderer.material.color =scrCol;
                      
                      Vector2 offsUV = ScorePlaneInfo.renderer.material.mainTextureOffset;
                      offsUV.y = 0.4f;               
          ScorePlaneInfo.renderer.material.mainTextureOffset =offsUV;
                        if(ScorePlaneInfo.GetComponent("HideScoresBar")==null){
                      ScorePlaneInfo.AddComponent("HideScoresBar");
                      
                      }
                      else{
                       Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
                       ScorePlaneInfo.AddComponent("HideScoresBar");
                       
                      }
                      
              StaticVariables.playerScore+=1000;
                         pickedCoinSnd.audio.Play();
                     
        
        }
         if(gameItemId == 8){
                

                      Color scrCol  = ScorePlaneInfo.renderer.material.color;
            
                      scrCol.a = 1.0f;               
          ScorePlaneInfo.renderer.material.color =scrCol;
                      
                      Vector2 offsUV = ScorePlaneInfo.renderer.material.mainTextureOffset;
                      offsUV.y = 0.2f;               
          ScorePlaneInfo.renderer.material.mainTextureOffset =offsUV;
                        if(ScorePlaneInfo.GetComponent("HideScoresBar")==null){
                      ScorePlaneInfo.AddComponent("HideScoresBar");
                      
                      }
                      else{
                       Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
                       ScorePlaneInfo.AddComponent("HideScoresBar");
                       
                      }
                      
                      
                     
         StaticVariables.playerScore+=2000;
                         pickedCoinSnd.audio.Play();
                     
        
        }
        
        
        
        // Shatter effect: a cracked copy spawns at the pickup's position and rotation. Every
        // fragment takes the pickup's own material so the shards look like the pickup, and the
        // crash clip plays at double speed.
        if(gameItemId!=4){
                    
                GameObject crackObj = (GameObject)Instantiate(gameMaterialsComp.decalCrackedAnim, new Vector3( transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                crackObj.transform.eulerAngles = transform.eulerAngles;
                crackObj.AddComponent("MoveCrackedDecal");
                
                int fragmentCount = crackObj.transform.childCount;
                for( int i = 0; fragmentCount>i;i++){
               crackObj.transform.GetChild(i).renderer.material = renderer.material;
                }
                
               crackObj.animation["crash"].speed = 2;
               crackObj.animation.Play(); 
               // The pickup object stays in the scene but switches to an empty material, so only
               // the fragments remain visible.
               renderer.material = gameMaterialsComp.emptyMat;
          }
      // Removing the checker makes each pickup take effect at most once.
      Destroy(this);
      
        }
        
        
    }
    
   
   
   
        
         public void CreateHologramww(int anim)
    {
        // Spawns the Holo_yourdead prefab from Resources far off at z −1000, then parents it to
        // the scene object named Bone1 and snaps it to that object's origin.
        GameObject holo = (GameObject)Instantiate(Resources.Load("Holo_yourdead",typeof(GameObject)), new Vector3( 0, 0, -1000), Quaternion.identity);
        holo.transform.parent = GameObject.Find("Bone1").transform;
        holo.transform.localPosition = new Vector3(0, 0, 0);
      
      UpdateHologram holoUpd = (UpdateHologram)holo.GetComponent("UpdateHologram");
        
    }
    
}
