using strange.extensions.mediation.impl;

public class GreenButtonMediator : Mediator
{
}
