using UnityEngine;
/// <summary>
/// Calls the method named by message on this object's components once, at Start; SendMessage logs
/// an error if no receiver has that name.
/// </summary>
public class SendMessage: MonoBehaviour
{
    public string message;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SendMessage(message);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
