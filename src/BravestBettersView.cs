/*
 * An empty View subclass; all its behaviour comes from View.
 */
using strange.extensions.mediation.impl;

public class BravestBettersView : View
{
}
