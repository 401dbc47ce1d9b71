/// <summary>
/// Sets the object's local x to 0.14 past the widest rendered width the score text has had so far.
/// It follows the text as the text grows but never moves back when the text shrinks.
/// </summary>
[System.Serializable]
public class PositionScorePlaneInfo : UnityEngine.MonoBehaviour
{
    private UnityEngine.TextMesh tm;
    private UnityEngine.GameObject go;
    private float posX;

    public virtual void Start()
    {
        this.tm = (UnityEngine.TextMesh)UnityEngine.GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent(typeof(UnityEngine.TextMesh));
        this.go = UnityEngine.GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText");
    }

    public virtual void Update()
    {
        // renderer.bounds is the world-space box of the text, and its x width is applied directly
        // as a local x position. posX starts at 0 and only increases.
        if ((this.go.renderer.bounds.size.x + 0.14f) > posX)
        {
            posX = (this.go.renderer.bounds.size.x + 0.14f);
        }
        UnityEngine.Vector3 pos = this.transform.localPosition;
        pos.x = posX;
        this.transform.localPosition = pos;
    }

    public virtual void Main()
    {
    }
}
