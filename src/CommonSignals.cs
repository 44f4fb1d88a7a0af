/*
 * Shared signals and static app flags. OnGeneralMessageSignal carries whether a message opens and
 * its text, and UpdateInfoSignal carries the info line.
 */
using strange.extensions.signal.impl;

namespace Assets.Cards
{
    public class AppModel
    {
        public static bool allPurchased;
        public static int AdvertCounter = 0;
    }

    public class OnGeneralMessageSignal : Signal<bool, string> { }
    public class UpdateInfoSignal : Signal<string> { }
    public class OnEndGameSignal : Signal{}
}
