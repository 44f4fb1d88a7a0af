/*
 * Signals of the Purple game; the type arguments are the payload each listener receives.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using static Assets.Cards.Deck;

namespace Assets.Cards.Purple
{
    public class UpdateGameStateSignal : Signal<GameState> { }
    public class GetCardSignal : Signal {  }
    public class ShowCardSignal : Signal<Card>{  }
    /// <summary>
    /// The payload is the card that was face down and then the second drawn card, in the order
    /// PurpleController sends them.
    /// </summary>
    public class GetPurpleSignal : Signal<Card,Card> { }
    public class SelectButtonSignal : Signal<Option>{  }
    public class OnPurpleLoseMessageSignal : Signal<int> { }
    public class OnOpenSkipWindowSignal :Signal { }
    public class OnAnswerSkipWindowSignal : Signal<bool> { }
}
