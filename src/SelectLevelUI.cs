/*
 * Runs the level select screen. Each frame it reads the A/D keys, plus the mouse in the editor or
 * the first touch on devices. A drag past a threshold becomes one step left or right, and a short
 * tap high enough on screen enters the level. A step changes DataPool's currentLevelId at once and
 * starts the cat's move. After 0.35 s it shows the matching child of Fast, and that level's guide
 * finger fades in 1.5 s later. IsEnter is shared with other panels, which set it to lock out steps
 * and entry.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SelectLevelUI : MonoBehaviour
{
    public int LevelNumber = 7;
    public Transform Fast;
    public Select_Cat cat;
    /// <summary>
    /// Marks that no press is active. Its negative x makes the rest of a drag be ignored once that
    /// drag has fired a step.
    /// </summary>
    private Vector3 NoPressPosition = new Vector3(-1, -1, -1);
    private float tempTouchDistance;
    private float tempTouchX;
    private Vector3 pressStartPosition;
    private Vector3 tempPressPosition;
    private bool IsPressDown;
    private bool IsPressUp;
    private bool IsPress;
    private bool IsPressCancel;
    /// <summary>
    /// While true, Left, Right and Enter do nothing. The settings, language and unlock panels and
    /// Enter set it; OnEnable and those panels clear it.
    /// </summary>
    public bool IsEnter = false;
    void Awake()
    {
    }
    void Start()
    {
        pressStartPosition = NoPressPosition;
    }
    void OnEnable()
    {
        IsEnter = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A)) { Left(); }
        if (Input.GetKeyDown(KeyCode.D)) { Right(); }

        // Flags are cleared each frame so only this frame's input counts.
        IsPressDown = false; IsPress = false; IsPressUp = false; IsPressCancel = false;

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            tempPressPosition = Input.mousePosition;
            if (Input.GetMouseButtonDown(0)) { IsPressDown = true; }
            IsPress = Input.GetMouseButton(0);
            if (Input.GetMouseButtonUp(0)) { IsPressUp = true; }
        }
        else if (Input.touchCount > 0)
        {
            tempPressPosition = Input.touches[0].position;
            if (Input.touches[0].phase == TouchPhase.Began) { IsPressDown = true; }
            else if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary) { IsPress = true; }
            else if (Input.touches[0].phase == TouchPhase.Ended) { IsPressUp = true; }
            else if (Input.touches[0].phase == TouchPhase.Canceled) { IsPressCancel = true; }
        }

        if (IsPressDown)
        {
            pressStartPosition = tempPressPosition;
        }
        if (IsPress)
        {
            // The threshold is 9% of screen width, e.g. 97.2 px on a 1080 px wide screen.
            if (Vector3.Distance(pressStartPosition, tempPressPosition) < Screen.width * 0.09f) { return; }
            if (pressStartPosition.x < 0) { return; }
            // A leftward drag moves to the next level. Resetting pressStartPosition afterwards makes
            // one press trigger at most one step.
            if (pressStartPosition.x > tempPressPosition.x) { Right(); }
            else { Left(); }
            pressStartPosition = NoPressPosition;
        }
        if (IsPressUp)
        {

            // Screen y counts from the bottom. A release counts as a tap only in the upper 64% of
            // the screen and only if it moved less than the drag threshold from the start.
            if (tempPressPosition.y / Screen.height > 0.36f)
            {
                if (Vector3.Distance(pressStartPosition, tempPressPosition) < Screen.width * 0.09f) { Enter(); }
            }
            pressStartPosition = NoPressPosition;
        }
        if (IsPressCancel)
        {
            pressStartPosition = NoPressPosition;
        }
    }
    public void OnEnter()
    {
        Init();
    }
    public void Init()
    {
        for (int i = 0; i < Fast.childCount; i++)
        {
            if (i == Singleton<DataPool>.me.currentLevelId)
            {
                Fast.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Fast.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    public int RightLevelId
    {
        get
        {
            // Clamps at LevelNumber; with the default 7, level 7 stays 7.
            if (Singleton<DataPool>.me.currentLevelId >= LevelNumber)
            {
                return Singleton<DataPool>.me.currentLevelId;
            }
            else
            {
                return Singleton<DataPool>.me.currentLevelId + 1;
            }
        }
    }
    public int LeftLevelId
    {
        get
        {
            if (Singleton<DataPool>.me.currentLevelId <= 0)
            {
                return 0;
            }
            else
            {
                return Singleton<DataPool>.me.currentLevelId - 1;
            }
        }
    }
    public void Left()
    {

        if (IsEnter) { return; }
        if (Singleton<DataPool>.me.currentLevelId == 0) { return; }
        if (!cat.CanChange) { return; }
        HideAllFinger();
        Singleton<DataPool>.me.currentLevelId = LeftLevelId;
        cat.Left();
        // Cancelling first means rapid steps leave just one pending UI swap, for the latest level.
        CancelInvoke("UILeft");
        Invoke("UILeft", 0.35f);
    }
    public void UILeft()
    {
        // Both branches give currentLevelId, since LeftLevelId + 1 equals it whenever it is above
        // zero; level 3 gives 2 + 1 = 3.
        int id = Singleton<DataPool>.me.currentLevelId <= 0 ? 0 : LeftLevelId + 1;
        for (int i = 0; i < Fast.childCount; i++)
        {
            if (i == id)
            {
                Fast.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Fast.GetChild(i).gameObject.SetActive(false);
            }
        }
        InvokeShowFinger();
    }
    public void InvokeShowFinger()
    {
        // A fade already scheduled is kept rather than restarted, so it runs 1.5 s after the
        // earliest pending request.
        if (IsInvoking("ShowGuideFinger")) { return; }
        Invoke("ShowGuideFinger",1.5f);
    }
    public void ShowGuideFinger()
    {
        // Needs a child named Guide with a CanvasGroup under the current level's entry in Fast.
        Fast.GetChild(Singleton<DataPool>.me.currentLevelId).Find("Guide").GetComponent<CanvasGroup>().DOFade(1, 0.8f);
    }
    public void Right()
    {
        if (IsEnter) { return; }
        if (Singleton<DataPool>.me.currentLevelId == LevelNumber) { return; }
        if (!cat.CanChange) { return; }
        HideAllFinger();
        Singleton<DataPool>.me.currentLevelId = RightLevelId;
        cat.Right();
        CancelInvoke("UIRight");
        Invoke("UIRight", 0.35f);
    }
    public void UIRight()
    {
        // As in UILeft, this resolves to currentLevelId; level 4 gives RightLevelId 5, minus 1.
        int id = Singleton<DataPool>.me.currentLevelId >= LevelNumber ? Singleton<DataPool>.me.currentLevelId : RightLevelId - 1;
        for (int i = 0; i < Fast.childCount; i++)
        {
            if (i == id)
            {
                Fast.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Fast.GetChild(i).gameObject.SetActive(false);
            }
        }
        InvokeShowFinger();
    }
    public void Enter()
    {
        if (StartUp.Me.UI_UnLock.activeInHierarchy) { return; }
        // Only ids 1 through MaxLevelNumber can be entered, so id 0 never is.
        if (Singleton<DataPool>.me.currentLevelId <= 0 || Singleton<DataPool>.me.currentLevelId > Singleton<DataPool>.me.MaxLevelNumber)
        {
            return;
        }

        if (IsEnter) { return; }

        if (!cat.CanChange) { return; }
        // IsEnter is set before the lock check. A locked level therefore opens the unlock panel,
        // and input stays blocked until that panel clears the flag.
        IsEnter = true;
        if (Singleton<DataPool>.me.IsLevelLocked(Singleton<DataPool>.me.currentLevelId))
        {
            StartUp.Me.UI_UnLock.SetActive(true);
            return;
        }
        cat.levelItem[Singleton<DataPool>.me.currentLevelId].Enter();
        StartUp.Me.EnterGame();
    }
    public void HideAllFinger()
    {
        for (int i = 0; i < Fast.childCount; i++)
        {
            Fast.GetChild(i).Find("Guide").GetComponent<CanvasGroup>().DOFade(0, 0.1f);
        }
    }

}
