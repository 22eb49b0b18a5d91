using System;

/// <summary>
/// A message box: its kind, its text and what its button does.
/// </summary>
public class MessageBoxInfo
{
    public PopUpMessageType MessageType { get; set; }
    public string Message { get; set; }
    public Action ButtonCallBack { get; set; }
}
