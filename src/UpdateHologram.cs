/// <summary>
/// The component that BonusCollisions looks up on the game-over hologram; nothing of it is called.
/// </summary>
[System.Serializable]
public class UpdateHologram : UnityEngine.MonoBehaviour
{
}
