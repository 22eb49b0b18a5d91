using strange.extensions.mediation.impl;

public class MPFilterSettingsMenuView : View
{
}
