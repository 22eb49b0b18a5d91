/*
 * Declares StrangeIoC signal types for the betting and match-info popup flow. The listeners of
 * each type receive exactly the typed arguments given to Dispatch. This using lets the short
 * Signal<...> name resolve below, and it refers to the same base class as the fully qualified
 * names.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.IOC.Signal
{
    public class InviteFriendsBeforeCreatingRoomCommandSignal : strange.extensions.signal.impl.Signal { }

    public class CreateRoomInviteFriendsCommandSignal : strange.extensions.signal.impl.Signal { }

    public class InviteFriendOnClickItemSignal : strange.extensions.signal.impl.Signal<InviteFriendItemView> { }

    public class AddOddToBetContainerSignal : strange.extensions.signal.impl.Signal<OddModel> { }

    /// <summary>
    /// Listeners receive the four values by position: match, view, popup state, then bet. Every
    /// listener must take them in that order.
    /// </summary>
    public class PopUpInfoOpenSignal : Signal<MatchModel, MatchItemView, PopUpInfoBetState, BetModel> { }

    public class PopUpInfoCloseSignal : strange.extensions.signal.impl.Signal { }

    public class PopUpInfoNeedToCloseSignal : strange.extensions.signal.impl.Signal { }

    public class ChangeOddSideSignal : strange.extensions.signal.impl.Signal { }

    public class BetInSignal : strange.extensions.signal.impl.Signal { }

    public class BetOutSignal : strange.extensions.signal.impl.Signal { }

    public class SetMatchDateSignal : Signal<System.DateTime, MatchStatusEnum>
    {
    }

    /// <summary>
    /// The arguments are one string and three ints, passed by position. Nothing here names their
    /// meaning, so check the dispatching code before reordering them.
    /// </summary>
    public class GetMatchDateSignal : Signal<string, int, int, int> { }

    public class PopUpInfoCreatingCompleteSignal : strange.extensions.signal.impl.Signal { }

}
