/// <summary>
/// Has no named members; its only ready value is default zero.
/// </summary>
public enum BootReason { }
