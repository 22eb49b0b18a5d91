using strange.extensions.mediation.impl;

public class MPFilterCountryContainerMediator : Mediator
{
}
