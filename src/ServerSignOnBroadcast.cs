/// <summary>
/// Plain data holder for a session id, player id and BootReason, all settable.
/// </summary>
public class ServerSignOnBroadcast {
  public ServerSignOnBroadcast() {
  }
  public string SessionId {
    get;
    set;
  }

  public string PlayerId {
    get;
    set;
  }
  public BootReason Reason {
    get;
    set;
  }

}
