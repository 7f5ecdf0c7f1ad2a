/// <summary>
/// The values of DataPool.LanguageId.
/// </summary>
public enum language
{
    chinese = 1,
    english,
    xibanya,
    eluosi,
    alabo,
    fayu,
    deyu,
    yidali,
    putaoya,
}
