/*
 * When the player's z reaches this point's z, tweens the player's water to color and disables
 * itself, so it fires only once.
 */
using UnityEngine;
public class WaterColorChangePoint : MonoBehaviour {
    public Color color;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Player.me.transform.position.z >= this.transform.position.z)
        {
            Player.me.watercolor.TurnColor(color);
            this.enabled = false;
        }
    }
}
