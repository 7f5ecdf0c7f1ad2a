using UnityEngine;
// You can send a message to current or parent game objects 
// by trigger the collider of this object
// Add the component to the game object that has collider (the trigger object)
// This is for 3d collider use
// Owner object should have collider too
public class CollisionMessage3D : MonoBehaviour
{
    // Message function name
    public string messageName = "";
    // The type that triggered to send message
    public E_CollisionType type;
    // The tags that will respond to this trigger
    public string[] tags;
    /// <summary>
    /// Selects which one of the three collision callbacks forwards the message; the other two do
    /// nothing.
    /// </summary>
    public enum E_CollisionType
    {
        enter,
        stay,
        exit,
    }

    private void OnCollisionEnter(Collision other)
    {
        if (type == E_CollisionType.enter)
        {
            // Enter stops after the first matching tag; stay and exit send once per matching entry
            // in tags.
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i] == other.collider.tag.ToString())
                {
                    // SendMessageUpwards reaches this object and its parents, passing the other
                    // collider.
                    this.gameObject.SendMessageUpwards(messageName, other.collider);
                    return;
                }
            }
        }
        
        
    }

    private void OnCollisionStay(Collision other)
    {
        if (type == E_CollisionType.stay)
        {
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i] == other.collider.tag)
                {
                    this.gameObject.SendMessageUpwards(messageName, other.collider);
                }
            }
        }
        
    }

    private void OnCollisionExit(Collision other)
    {
        if (type == E_CollisionType.exit)
        {
            for (int i = 0; i < tags.Length; i++)
            {
                if (tags[i] == other.collider.tag)
                {
                    this.gameObject.SendMessageUpwards(messageName, other.collider);
                }
            }
        }
        

    }
}
