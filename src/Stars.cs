using UnityEngine;

/// <summary>
/// Holds star materials for other scripts; it has no behaviour of its own.
/// </summary>
public class Stars : MonoBehaviour
{

    public Material[] materials;
    public Material curMaterial;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }
}
