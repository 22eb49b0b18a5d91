using strange.extensions.mediation.impl;

public class CarouselView : View
{
}
