/// <summary>
/// The side of a bet; Undefined is zero, so an unset field holds it.
/// </summary>
public enum SelectedOddSideEnum { Undefined, Home, Draw, Away }
