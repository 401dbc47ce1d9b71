/*
 * Copies the shared StaticVariables.cityCurrentColor onto this object's material every frame.
 */
using UnityEngine;

[System.Serializable]
public class UpdateCityColors : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Reading renderer.material gives this object its own material copy.
        renderer.material.SetColor("_Color", StaticVariables.cityCurrentColor);
    }

    public virtual void Main()
    {
    }
}
