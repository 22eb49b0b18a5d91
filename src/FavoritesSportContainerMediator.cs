using strange.extensions.mediation.impl;

public class FavoritesSportContainerMediator : Mediator
{
}
