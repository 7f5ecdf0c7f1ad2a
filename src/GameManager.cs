/*
 * Exposes the scene's player through a static instance set in Awake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager me;
    public Player player;

    public void Awake()
    {
        me = this;
    }

    public void RestartGame()
    {

    }

   
}
