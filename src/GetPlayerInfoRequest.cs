using UnityEngine;


/// <summary>
/// Login and profile request, with identity, social-login, location and device details.
/// </summary>
public class GetPlayerInfoRequest
{
    public GetPlayerInfoRequest()
    {

    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="GetPlayerInfoRequest"/> is login.
    /// </summary>
    /// <value><c>true</c> if is login; otherwise, <c>false</c>.</value>
    public bool IsLogin { get; set; }


    /// <summary>
    /// Gets or sets the player identifier.
    /// </summary>
    /// <value>The player identifier.</value>
    public string PlayerId { get; set; }

    /// <summary>
    /// Gets or sets the device identifier.
    /// </summary>
    /// <value>The device identifier.</value>
    public string DeviceId { get; set;}

    /// <summary>
    /// Gets or sets the gender.
    /// </summary>
    /// <value>The gender.</value>
    public string Gender { get; set;}

    /// <summary>
    /// Gets or sets the phone number.
    /// </summary>
    /// <value>The phone number.</value>
    public string PhoneNumber { get; set;}

    /// <summary>
    /// Gets or sets the aaid.
    /// </summary>
    /// <value>The aaid.</value>
    public string AAID{ get; set; }

	/// <summary>
	/// Gets or sets the IDFA.
	/// </summary>
	/// <value>The IDFA.</value>
	public string IDFA { get; set; }


	/// <summary>
	/// Gets or sets the facebook identifier.
	/// </summary>
	/// <value>The facebook identifier.</value>
	public string FacebookId { get; set; }

	/// <summary>
	/// Gets or sets the facebook token.
	/// </summary>
	/// <value>The facebook token.</value>
	public string FacebookToken { get; set; }

	/// <summary>
	/// Gets or sets the facebook first name.
	/// </summary>
	/// <value>The facebook first name.</value>
	public string FacebookFirstName { get; set; }

	/// <summary>
	/// Gets or sets the facebook last name.
	/// </summary>
	/// <value>The facebook last name.</value>
	public string FacebookLastName { get; set; }

	/// <summary>
	/// Gets or sets the facebook profile pic.
	/// </summary>
	/// <value>The facebook profile pic.</value>
	public string FacebookProfilePic { get; set; }

	/// <summary>
	/// Gets or sets the facebook location.
	/// </summary>
	/// <value>The facebook location.</value>
	public string FacebookLocation { get; set; }

	/// <summary>
	/// Gets or sets the facebook birthday.
	/// </summary>
	/// <value>The facebook birthday.</value>
	public string FacebookBirthday { get; set; }

	/// <summary>
	/// Gets or sets the M location.
	/// </summary>
	/// <value>The M location.</value>
	public MobileLocationModel MLocation { get; set; }

	/// <summary>
	/// Gets or sets the login email.
	/// </summary>
	/// <value>The login email.</value>
	public string LoginEmail { get; set; }

    /// <summary>
    /// Gets or sets the device model.
    /// </summary>
    /// <value>The device model.</value>
    public string deviceModel{ get; set;}

    /// <summary>
    /// Gets or sets the name of the device.
    /// </summary>
    /// <value>The name of the device.</value>
    public string deviceName{get;set;}

    /// <summary>
    /// Gets or sets the type of the device.
    /// </summary>
    /// <value>The type of the device.</value>
    public string deviceType { get; set; }

    /// <summary>
    /// Gets or sets the operating system.
    /// </summary>
    /// <value>The operating system.</value>
    public string operatingSystem { get; set; }

    /// <summary>
    /// Gets or sets the processor count.
    /// </summary>
    /// <value>The processor count.</value>
    public int processorCount { get; set; }

    /// <summary>
    /// Gets or sets the type of the processor.
    /// </summary>
    /// <value>The type of the processor.</value>
    public string processorType { get; set; }

    /// <summary>
    /// Gets or sets the size of the system memory.
    /// </summary>
    /// <value>The size of the system memory.</value>
    public int systemMemorySize { get; set; }

}
