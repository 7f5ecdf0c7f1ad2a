namespace PelbeNia
{
    /// <summary>
    /// What a rewarded video gives when it closes; normal gives nothing.
    /// </summary>
    public enum E_AdType
    {
        normal,
        life,
        freeplay,
    }
}
