/*
 * Language picker. While it is enabled, the level select screen ignores steps and entry; choosing
 * a language stores its id and returns to the settings panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageUI : MonoBehaviour
{



    void Start()
    {
    }
    void OnEnable()
    {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = true;
    }
    public void Close()
    {

        StartUp.Me.UI_Setting.SetActive(true);
        StartUp.Me.UI_Language.SetActive(false);
    }
    public void ChangeLanguageUI(int id)
    {
        Singleton<DataPool>.me.LanguageId = id;
        Close();
    }


}
