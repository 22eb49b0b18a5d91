using UnityEngine;
using BestHTTP;

/// <summary>
/// Upload image request.
/// </summary>
public class UploadImageRequest
{
    public UploadImageRequest()
    {
    }

	/// <summary>
	/// Gets or sets the uploading data.
	/// </summary>
	/// <value>The uploading data.</value>
	public byte[] UploadingData { get; set; }

	/// <summary>
	/// Gets or sets the file extension.
	/// </summary>
	/// <value>The file extension.</value>
	public string FileExtension { get; set; }
}
