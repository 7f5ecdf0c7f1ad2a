/*
 * Shows a localized string in the attached Text. SetText looks up the Word for id, picks the field
 * matching DataPool's LanguageId, and writes it into both the Text and the public text field. It
 * uses the Chinese font for Chinese and the English font for every other listed language. The
 * label refreshes on each enable and on each OnLanguageChanged event. It subscribes in Awake and
 * unsubscribes in OnDestroy, so the handler is removed along with the object.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageText : MonoBehaviour
{

    public int id;
    public Word word;
    public Text txt;
    public string text;
    public void OnEnable()
    {
        SetText();
    }
    public void Awake()
    {
        // Awake runs before the first OnEnable, so txt is set by the time SetText first runs.
        txt = this.GetComponent<Text>();
        Singleton<DataPool>.me.OnLanguageChanged += SetText;
    }
    public void OnDestroy()
    {
        Singleton<DataPool>.me.OnLanguageChanged -= SetText;
    }
    public void SetText()
    {
        // An id of zero or below leaves the authored text unchanged.
        if(id>0)
        {
            if (word == null)
            {
                word = Singleton<LanguageMap>.me.GetWord(id);
            }
            if (word != null)
            {

                // A LanguageId with no matching case leaves both text and font unchanged.
                switch ((language)Singleton<DataPool>.me.LanguageId)
                {
                    case language.chinese:
                        txt.text = word.chinese;
                        txt.font = StartUp.Me.ChineseFont;
                        text = word.chinese;

                        break;
                    case language.english:
                        txt.text = word.english;
                        text = word.english;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.xibanya:
                        txt.text = word.xibanya;
                        text = word.xibanya;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.eluosi:
                        txt.text = word.eluosi;
                        text = word.eluosi;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.alabo:
                        txt.text = word.alabo;
                        text = word.alabo;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.fayu:
                        txt.text = word.Faguo;
                        text = word.Faguo;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.deyu:
                        txt.text = word.deguo;
                        text = word.deguo;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.yidali:
                        txt.text = word.yidali;
                        text = word.yidali;

                        txt.font = StartUp.Me.EnglishFont;
                        break;
                    case language.putaoya:
                        txt.text = word.puyu;
                        text = word.puyu;

                        txt.font = StartUp.Me.EnglishFont;
                        break;

                }
            }
        }
    }
}
