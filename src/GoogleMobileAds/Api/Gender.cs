#region

#pragma warning disable 1591

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Represents the gender of the user.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
