/*
 * Difference-game signals for GameState changes and the index of a tapped card.
 */
using strange.extensions.signal.impl;

namespace Assets.Cards.Difference
{
    public class UpdateGameStateSignal : Signal<GameState>{}
    public class OnSelectCardSignal : Signal<int>{}
}
