/*
 * A Strange View subclass that adds no members of its own.
 */
using strange.extensions.mediation.impl;

public class LastGamesContainerView : View
{
}
