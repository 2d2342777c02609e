namespace zennorex.Core
{
    /// <summary>
    /// Salutation choices; each value is the index of its entry in CustomerViewModel.Salutations.
    /// </summary>
    public enum NameSalutation
    {
        Keine = 2
    }
}
