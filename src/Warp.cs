/// <summary>
/// Passing the portal: the city takes the portal's colour and the portal music plays in place of
/// the main music; then the Warp removes itself.
/// </summary>
[System.Serializable]
public class Warp : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject portal;

    public virtual void Start()
    {
        StaticVariables.cityCurrentColor = this.portal.renderer.material.color;
        GameMaterials GameMatComp = (GameMaterials)UnityEngine.GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
        GameMatComp.MainMusic.Stop();
        GameMatComp.PortalMusic.Play();
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
