using UnityEngine;
using DG.Tweening;

public class WaterColor : MonoBehaviour {

    public float TurningTime = 1;
    private Material material;
    // Use this for initialization
    void Awake()
    {
        // .material gives a per-renderer instance, so tweens here do not change the shared
        // material.
        material = GetComponent<MeshRenderer>().material;
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Tweens over TurningTime; ChangeColor sets the colour at once.
    /// </summary>
    public void TurnColor(Color color)
    {
        material.DOColor(color, TurningTime);
    }
    public void ChangeColor(Color color)
    {
        material.color = color;
    }
}
