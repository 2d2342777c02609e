namespace zennorex.Core
    {
    /// <summary>
    /// No None member, so default(HotspotBrand) is SELLALIX.
    /// </summary>
    public enum HotspotBrand
        {
        SELLALIX,
        mivotra,
        miralin,
        SELLALIX_OWL
        }
    }
