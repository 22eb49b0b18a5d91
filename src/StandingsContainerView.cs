/*
 * A strange View subclass that declares no members of its own.
 */
using strange.extensions.mediation.impl;

public class StandingsContainerView : View
{
}
