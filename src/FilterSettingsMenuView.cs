using strange.extensions.mediation.impl;

public class FilterSettingsMenuView : View
{
}
