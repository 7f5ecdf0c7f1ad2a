/// <summary>
/// Plain data record holding one word as English, Chinese and seven further string fields.
/// </summary>
public class Word
{
    public string english;
    public string chinese;
    public string xibanya;
    public string eluosi;
    public string alabo;
    public string Faguo;
    public string deguo;
    public string yidali;
    public string puyu;
}
