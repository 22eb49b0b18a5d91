using strange.extensions.mediation.impl;

public class MPFilterSportContainerMediator : Mediator
{
}
