using UnityEngine;
using DG.Tweening;

/// <summary>
/// The cat on the select screen. It walks to the item of the current level and, on Enter, loads
/// that level once the item's animation has played.
/// </summary>
public class Select_Cat : MonoBehaviour
{
    /// <summary>
    /// Indexed by level id.
    /// </summary>
    public SelectLevelItem[] levelItem;
    public bool CanChange;
    // Shorter than the 0.35 s that SelectLevelUI waits before it shows the level's panel.
    private const float walkTime = 0.3f;
    // SelectLevelItem starts its animation 1.87 s after Enter; the level loads when it has played.
    private const float enterTime = 1.87f + 0.5f;

    /// <summary>
    /// The select screen is kept across scenes and the cat is not, so the cat hands itself over
    /// and shows the screen again whenever chose_test loads.
    /// </summary>
    void Awake()
    {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().cat = this;
        StartUp.Me.UI_SelectLevel.SetActive(true);
        transform.position = levelItem[Singleton<DataPool>.me.currentLevelId].transform.position;
        CanChange = true;
    }

    public void Left()
    {
        WalkToCurrentLevel();
    }

    public void Right()
    {
        WalkToCurrentLevel();
    }

    void WalkToCurrentLevel()
    {
        CanChange = false;
        transform.DOMove(levelItem[Singleton<DataPool>.me.currentLevelId].transform.position, walkTime);
        Invoke("Arrive", walkTime);
    }

    void Arrive()
    {
        CanChange = true;
    }

    public void Enter()
    {
        CanChange = false;
        Invoke("LoadLevel", enterTime);
    }

    void LoadLevel()
    {
        StartUp.Me.LoadScene(Singleton<DataPool>.me.currentLevelId);
    }
}
