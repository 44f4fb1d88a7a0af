/*
 * Signals of the Pyramid game; the type arguments are the payload that listeners receive.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Cards.Pyramid
{
    public class PlayerSelectSignal : Signal<int> { }
    public class StartPlayerSignal : Signal<int> { }
    public class SavePlayerCardSignal : Signal<Deck.Card> { }
    /// <summary>
    /// Carries no payload, so PlayersController tracks whose turn it is itself.
    /// </summary>
    public class NextPlayerSignal : Signal { }
    
    public class StartGameSignal : Signal<GameType>{ }
    public class EndGamePhaseOneSignal : Signal<bool> { }
    public class StartPhaseTwoSignal : Signal { }
    public class ShowCardSignal : Signal<Deck.Card> { }
    /// <summary>
    /// The payload is the card count sent by PlayersController.
    /// </summary>
    public class NewCardSignal : Signal<int> { }
    
    
    public class OnDrinkMessageSignal: Signal<bool,int> { }
}
