/*
 * Show fades the attached Image in over 0.8 s. Close fades it out over 1 s, then deactivates this
 * object and white.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TitleUI : MonoBehaviour
{
   
    void Awake()
    {
        img = GetComponent<Image>();
    }
    void Start()
    {
        
    }
    private Image img;

    public void Show()
    {
        img.DOFade(1, 0.8f);
    }

    void Update()
    {
        
    }
    public GameObject white;
    public void Close()
    {
        img.DOFade(0, 1);
        Invoke("Hide", 1);

    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        white.SetActive(false);
    }
}
