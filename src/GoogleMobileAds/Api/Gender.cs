namespace GoogleMobileAds.Api
{
    // Contains allowable values for gender indication.
    public enum Gender
    {
        // The user's gender is unknown.
        Unknown,

        // The user is a male.
        Male,

        // The user is a female.
        Female
    }
}
