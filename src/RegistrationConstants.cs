/// <summary>
/// Six string constants naming the registration id and type, the guest and Facebook registration
/// types, and the guest and Facebook logout entries.
/// </summary>
public class RegistrationConstants
{
    public const string REGISTRATION_ID = "registration_id";
    public const string REGISTRATION_TYPE = "registration_type";
    public const string REGISTRATION_TYPE_GUEST = "registration_type_guest";
    public const string REGISTRATION_TYPE_FACEBOOK = "registration_type_facebook";
    public const string LOGOUT_AS_GUEST = "logout_as_guest";
    public const string LOGOUT_AS_FB = "logout_as_fb";
}
