using UnityEngine;
// You can send a message to current or parent game objects 
// by trigger the collider of this object
// Add the component to the game object that has collider (the trigger object)
// This is for 2d collider use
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

    /// <summary>
    /// These handlers take Collision2D, so Unity calls them only for 2D physics contacts, even
    /// though the class name says 3D.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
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

    private void OnCollisionStay2D(Collision2D other)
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

    private void OnCollisionExit2D(Collision2D other)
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
