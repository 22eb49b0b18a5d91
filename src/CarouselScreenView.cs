using strange.extensions.mediation.impl;

public class CarouselScreenView : View
{
}
