/*
 * The menu screen view, exposing only the back button that its mediator wires.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Menu
{
    internal class MenuView : View
    {
        public tk2dUIItem backButton;
    }
}
