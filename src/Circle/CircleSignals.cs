/*
 * Signals for the circle game: the index of a tapped card and each change of GameState.
 */
using strange.extensions.signal.impl;

namespace Assets.Cards.Circle
{
    public class OnSelectCardSignal : Signal<int>{}
    public class OnUpdateCircleSignal : Signal<GameState>{}
}
