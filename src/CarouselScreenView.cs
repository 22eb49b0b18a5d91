using System.Collections.Generic;
using strange.extensions.mediation.impl;

/// <summary>
/// One carousel screen: its bet containers and its green button.
/// </summary>
public class CarouselScreenView : View
{
    public const int CONTAINERS = 4;

    public List<ContainerView> Containers = new List<ContainerView>();

    public void Init()
    {
        for (int i = 1; i <= CONTAINERS; i++)
        {
            Containers.Add(transform.FindChild("Container" + i).GetComponent<ContainerView>());
        }
        transform.FindChild("GreenButton").GetComponent<GreenButtonView>().Screen = this;
    }
}
