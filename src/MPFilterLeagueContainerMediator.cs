using strange.extensions.mediation.impl;

public class MPFilterLeagueContainerMediator : Mediator
{
}
