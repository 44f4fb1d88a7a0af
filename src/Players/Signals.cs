/*
 * Parameterless signals for the player screens: SelectPlayersSignal opens the count panel, and
 * EditPlayersSignal opens the name panel after a count is chosen.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Assets.Cards.Players
{
    public class SelectPlayersSignal : Signal
    {

    }
}

namespace Assets.Cards.Players
{
    public class NextPlayerSignal : Signal
    {

    }
}

namespace Assets.Cards.Players
{
    public class CloseNextPlayerSignal : Signal
    {

    }
}

namespace Assets.Cards.Players
{
    public class EditPlayersSignal : Signal
    {

    }
}
