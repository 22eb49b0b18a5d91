using strange.extensions.mediation.impl;

/// <summary>
/// The list of the filtered matches.
/// </summary>
public class MatchContainerView : View
{
}
