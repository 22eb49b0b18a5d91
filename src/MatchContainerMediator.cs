using strange.extensions.mediation.impl;

public class MatchContainerMediator : Mediator
{
}
