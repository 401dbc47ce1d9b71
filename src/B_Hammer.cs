/*
 * Draws the player's stock of hammer bonuses as on-screen icons through the immediate-mode GUI.
 * Start pulls the icon texture from the GameMaterials component on MAIN_CONTROLLER. OnGUI then
 * reads the count, anchor position and layout direction from StaticVariables on every GUI pass, so
 * other code changes what is shown just by writing those statics.
 */
using UnityEngine;

[System.Serializable]
public class B_Hammer : MonoBehaviour
{
    /// <summary>
    /// Filled once in Start from GameMaterials.screenHammer and drawn unchanged for every icon.
    /// </summary>
    private Texture hammerTex;
    private GameObject mainCont;
 
    
    public void Start ()
    {  
        GameObject materials = GameObject.Find("MAIN_CONTROLLER");
        GameMaterials materialsScript = (GameMaterials)materials.GetComponent("GameMaterials");
        hammerTex = materialsScript.  screenHammer;
    }
    
     
   
   public void OnGUI()
    {
        // Nothing is drawn during game over or pause, so the icons vanish without any hammer state
        // being cleared.
        if(!StaticVariables.gameOver  && !StaticVariables.paused ){
        
         float x =StaticVariables.hammersPos.x; 
        float  y =StaticVariables.hammersPos.y;
        int direction =StaticVariables.hammersVector;
        // Icons are 96 pixels on a 1280-pixel-wide screen and scale with width only. Both sides
        // use the width ratio so icons stay square; at 1920 wide each is 144 by 144.
        float w = 96*(Screen.width/1280f);
        float h = 96*(Screen.width/1280f);
         // Direction 1 stacks one icon per hammer downward from the anchor. A count outside 1 to
         // 3, or a direction other than 0 or 1, draws nothing.
         if(direction ==1){
         
            if( StaticVariables.bonusHammer == 1)
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            if( StaticVariables.bonusHammer == 2){
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x, y+h, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
           
           }
           if( StaticVariables.bonusHammer == 3){
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x, y+h, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x, y+h*2, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
           }
           
         }
         // Direction 0 lays the same icons out to the right instead, each shifted by one icon
         // width.
         if(direction ==0){
         if( StaticVariables.bonusHammer == 1)
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            if( StaticVariables.bonusHammer == 2){
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x+w, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            
           }
           if( StaticVariables.bonusHammer == 3){
            GUI.DrawTexture(new Rect(x, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x+w, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
            GUI.DrawTexture(new Rect(x+w*2, y, w, h), hammerTex, ScaleMode.StretchToFill, true, 0); 
           }
         
         }
         }
   }
   
}
