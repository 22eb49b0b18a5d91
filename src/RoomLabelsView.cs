/*
 * A view type with no members beyond those of View.
 */
using strange.extensions.mediation.impl;

public class RoomLabelsView : View
{
}
