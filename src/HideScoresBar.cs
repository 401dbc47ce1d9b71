/// <summary>
/// Fades this object's material from opaque to transparent while drifting it slowly up its own y
/// axis. When alpha falls below zero, it snaps local y back to 0 and removes only this component,
/// so the object stays.
/// </summary>
[System.Serializable]
public class HideScoresBar : UnityEngine.MonoBehaviour
{
    private float barAlpha;
    private float oldPosY;

    public virtual void Start()
    {
        // Start resets alpha and y, so destroying and re-adding this component replays the effect
        // from the beginning.
        this.barAlpha = 1f;
        this.oldPosY = 0f;
        UnityEngine.Vector3 pos = this.transform.localPosition;
        pos.y = oldPosY;
        this.transform.localPosition = pos;
    }

    public virtual void Update()
    {
        // At 1.5 per second the alpha passes zero after about 0.67 s, which is about 40 frames at
        // 60 fps.
        this.barAlpha -= (1.5f * UnityEngine.Time.deltaTime);
        UnityEngine.Color color = this.renderer.material.color;
        color.a = barAlpha;
        this.renderer.material.color = color;
        this.transform.Translate(0f, (0.05f * UnityEngine.Time.deltaTime), 0f, UnityEngine.Space.Self);
        if (barAlpha < 0f)
        {
            UnityEngine.Vector3 pos = this.transform.localPosition;
            pos.y = oldPosY;
            this.transform.localPosition = pos;
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
