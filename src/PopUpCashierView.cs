using strange.extensions.mediation.impl;

public class PopUpCashierView : View
{
}
