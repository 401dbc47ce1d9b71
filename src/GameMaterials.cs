/// <summary>
/// The textures, music, prefabs and material that the scripts share, on MAIN_CONTROLLER; the scene
/// sets them, as Unity's editor would.
/// </summary>
[System.Serializable]
public class GameMaterials : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture screenHammer;
    public UnityEngine.AudioSource MainMusic;
    public UnityEngine.AudioSource AntibonusMusic;
    public UnityEngine.AudioSource PortalMusic;
    public UnityEngine.AudioSource GameOverMusic;
    public UnityEngine.GameObject blockCracked;
    public UnityEngine.GameObject crackDecal;
    public UnityEngine.GameObject decalCrackedAnim;
    public UnityEngine.Material emptyMat;

    public virtual void Main()
    {
    }
}
