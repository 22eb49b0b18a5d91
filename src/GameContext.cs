/*
 * Sets up dependency injection for the whole game when the context starts. It registers each
 * concrete signal class of this assembly, the shared models and the server as single instances,
 * and one named GameObject pool per PoolConstants field. It also wires each signal to the commands
 * it runs and each view to its mediator. Commands and mediators receive these same instances, so a
 * model that one command fills is the one every mediator reads. mapBindings must finish before
 * Launch, which fires StartSignal to begin play.
 */
using System.Linq;
using strange.extensions.pool.api;
using strange.extensions.pool.impl;
using Assets.Scripts.IOC.Signal;
using seldania.main.app;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Binds the game together: models and services as singletons, each signal once, the signals that
/// start commands, and each view to its mediator. Launch starts the game.
/// </summary>
public class GameContext : MVCSContext
{
    /// <summary>
    /// Hands the scene object that holds the context to MVCSContext; its GameObject is later read
    /// as contextView to find the leaderboard bonus component.
    /// </summary>
    public GameContext(MonoBehaviour view) : base(view)
    {
    }

    /// <summary>
    /// Bindings are made in groups: signals, models and services, pools, commands, then mediators.
    /// The pools are built here already, not on first injection.
    /// </summary>
    protected override void mapBindings()
    {
        // Scans only the assembly that holds GameContext for non-abstract types derived from
        // BaseSignal, so a signal declared in another assembly gets no binding from this loop.
        foreach (var signal in typeof(GameContext).Assembly.GetTypes().Where(t => typeof(BaseSignal).IsAssignableFrom(t) && !t.IsAbstract))
        {
            // Without ToSingleton, each injection would get its own signal object, and a listener
            // would never hear another object's dispatch. With it, a mediator that dispatches and
            // a command bound to the signal share one instance.
            injectionBinder.Bind(signal).ToSingleton();
        }

        // There is one server object for the whole game; commands such as
        // GetExtendedRoomDetailsCommand and InvitePlayersToCreatedRoomCommand reach it through
        // this shared instance.
        injectionBinder.Bind<ServerAzure>().ToSingleton();
        // These models hold shared state. GameInfoReceivedCommand copies each property of a reply
        // onto the one GameInfoModel instead of replacing the object, because every holder keeps
        // its injected reference.
        injectionBinder.Bind<ApplicationModel>().ToSingleton();
        injectionBinder.Bind<PlayerIdModel>().ToSingleton();
        injectionBinder.Bind<PlayerInfoModel>().ToSingleton();
        injectionBinder.Bind<GetPlayerInfoRequest>().ToSingleton();
        injectionBinder.Bind<FTUEModel>().ToSingleton();
        injectionBinder.Bind<GameInfoModel>().ToSingleton();
        injectionBinder.Bind<PopUpInfoModel>().ToSingleton();
        injectionBinder.Bind<BetInModel>().ToSingleton();
        injectionBinder.Bind<FilterModel>().ToSingleton();
        injectionBinder.Bind<FaceBookModel>().ToSingleton();
        injectionBinder.Bind<CarouselModel>().ToSingleton();
        injectionBinder.Bind<BetOutModel>().ToSingleton();
        injectionBinder.Bind<ExtendedMatchModel>().ToSingleton();
        injectionBinder.Bind<PushNotificationModel>().ToSingleton();
        injectionBinder.Bind<PopUpNotificationModel>().ToSingleton();
        injectionBinder.Bind<FavoritesModel>().ToSingleton();
        injectionBinder.Bind<MPFilterModel>().ToSingleton();
        injectionBinder.Bind<RoomDetailesModel>().ToSingleton();
        injectionBinder.Bind<CreateRoomModel>().ToSingleton();
        // This is a named binding: injecting OpenPopupSignal under the name PopUps.FreeCredits
        // yields its own singleton, separate from any unnamed binding of the same type.
        injectionBinder.Bind<OpenPopupSignal>().ToSingleton().ToName(PopUps.FreeCredits);
        // GetFields lists the public fields of PoolConstants, and each one must be a static
        // string, because GetValue(null) reads it with no instance and the result is cast to
        // string. For example, the POPUP_INFO_HEAD_TO_HEAD field produces the pool that
        // HeadToHeadContainerView injects by that name.
        foreach (var pool in typeof(PoolConstants).GetFields())
        {
            BindPool((string)pool.GetValue(null));
        }
        // Binds the component found on the context view's GameObject, so that object must carry a
        // PeriodicLeaderboardBonusController before the context starts.
        injectionBinder.Bind<PeriodicLeaderboardBonusController>().ToValue(contextView.GetComponent<PeriodicLeaderboardBonusController>());

        // Once drops this binding after its first run, so StartCommand runs a single time, on the
        // dispatch from Launch.
        commandBinder.Bind<StartSignal>().To<StartCommand>().Once();
        commandBinder.Bind<ConnectToServerSignal>().To<ConnectToServerCommand>();
        // Both commands run on one dispatch, in the order bound. Without InSequence, a first
        // command that retains does not hold back the second.
        commandBinder.Bind<UpdateDataModelSignal>().To<RequestPlayerInfoCommand>().To<GetGameInfoCommand>();
        commandBinder.Bind<GetPlayerInfoSignal>().To<GetPlayerInfoCommand>();
        commandBinder.Bind<GetGameInfoSignal>().To<GameInfoReceivedCommand>();
        commandBinder.Bind<LogInLogOutHandlerSignal>().To<LogInLogOutHandlerCommand>();
        commandBinder.Bind<RegistrationFacebookSignal>().To<RegistrationFacebookCommand>();
        commandBinder.Bind<SoundMuteCommandSignal>().To<SoundMuteCommand>();
        commandBinder.Bind<SendUsEmailCommandSignal>().To<SendUsEmailCommand>();
        commandBinder.Bind<GetPhoneDetailsCommandSignal>().To<GetPhoneDetailsCommand>();
        commandBinder.Bind<ShowCarouselSceneSignal>().To<ShowCarouselCommand>();
        // LoadCarouselCommand reads the filters from the reply's first element and opens the
        // carousel only when at least one filter is present.
        commandBinder.Bind<LoadCarouselCommandSignal>().To<LoadCarouselCommand>();
        commandBinder.Bind<AddMatchToCarouselSignal>().To<AddMatchToCarouselCommand>();
        commandBinder.Bind<FilterCreateSportSignal>().To<FilterCreateSportCommand>();
        commandBinder.Bind<FilterSportOnClickSignal>().To<FilterSelectSportCommand>();
        commandBinder.Bind<FilterCreateCountrySignal>().To<FilterCreateCountryCommand>();
        commandBinder.Bind<FilterCountryOnClickSignal>().To<FilterSelectCountryCommand>();
        commandBinder.Bind<FilterCreateLeagueSignal>().To<FilterCreateLeagueCommand>();
        commandBinder.Bind<FilterLeagueOnClickSignal>().To<FilterSelectLeagueCommand>();
        commandBinder.Bind<ReloadCarouselMatchesSignal>().To<ReloadCarouselMatchesCommand>();
        commandBinder.Bind<FilterClearMatchesSignal>().To<FilterClearMatchesCommand>();
        commandBinder.Bind<FilterCreateMatchSignal>().To<FilterCreateMatchCommand>();
        commandBinder.Bind<OnReceiveMatchesUpdateSignal>().To<UpdateMatchesCommand>();
        commandBinder.Bind<UpdateOddsSignal>().To<UpdateOddsCommand>();
        commandBinder.Bind<SetMatchTimerCommandSignal>().To<SetMatchTimerCommand>();
        commandBinder.Bind<CloneMatchItemViewSignal>().To<CloneMatchItemViewCommand>();
        commandBinder.Bind<AddOddToBetContainerSignal>().To<AddOddToBetContainerCommand>();
        commandBinder.Bind<PopUpInfoFilledSignal>().To<CreateBetOutCommand>();
        // GetExtendedMatchInfoCommand copies the stats into ExtendedMatchModel without retaining,
        // so the model is already filled when the next two commands run.
        commandBinder.Bind<GetExtendedMatchInfoSignal>().To<GetExtendedMatchInfoCommand>().To<CreateHeadToHeadCommand>().To<CreateCompleteCommand>();
        commandBinder.Bind<BetInSignal>().To<BetInCommand>();
        commandBinder.Bind<BetOutSignal>().To<BetOutCommand>();
        commandBinder.Bind<UpdatePlayerCreditsSignal>().To<UpdatePlayerCreditsCommand>();
        commandBinder.Bind<UpdatePlayerInfoSignal>().To<UpdatePlayerInfoCommand>();
        commandBinder.Bind<BetInSingleDoneSignal>().To<BetInSingleDoneCommand>();
        commandBinder.Bind<BetOutSingleDoneSignal>().To<BetOutSingleDoneCommand>();
        commandBinder.Bind<MakeServerBetOutSignal>().To<MakeServerBetOutCommand>();
        commandBinder.Bind<CreateMultipleBetInBetOutSignal>().To<CreateMultipleBetInBetOutCommand>();
        commandBinder.Bind<UpdatePlayerAfterMultipleSignal>().To<UpdatePlayerAfterMultipleCommand>();
        commandBinder.Bind<BetInMultipleDoneSignal>().To<BetInMultipleDoneCommand>();
        commandBinder.Bind<BetOutMultipleDoneSignal>().To<BetOutMultipleDoneCommand>();
        commandBinder.Bind<FavoriteMatchesUpdateSignal>().To<FavoriteMatchesUpdateCommand>();
        commandBinder.Bind<FavoritesCreateSportSignal>().To<FavoritesCreateSportCommand>();
        commandBinder.Bind<LoadSceneMultiplayerCommandSignal>().To<LoadSceneMultiplayerCommand>();
        commandBinder.Bind<MPFilterCreateSportCommandSignal>().To<MPFilterCreateSportCommand>();
        commandBinder.Bind<MPFilterCreateCountryCommandSignal>().To<MPFilterCreateCountryCommand>();
        commandBinder.Bind<MPFilterCreateLeagueCommandSignal>().To<MPFilterCreateLeagueCommand>();
        commandBinder.Bind<MPFilterCreateRoomsCommandSignal>().To<MPFilterCreateRoomsCommand>();
        commandBinder.Bind<ClearRoomListCommandSignal>().To<ClearRoomListCommand>();
        commandBinder.Bind<GetExtendedMatchInfoForMPSignal>().To<GetExtendedMatchInfoForMPCommand>();
        // Its payload is a room id; InviteNotificationMediator dispatches it when an invite card
        // is tapped.
        commandBinder.Bind<GetExtendedRoomDetailsCommandSignal>().To<GetExtendedRoomDetailsCommand>();
        commandBinder.Bind<OnReceivePlayerJoinSignal>().To<PlayerJoinRoomCommand>();
        commandBinder.Bind<OnReceiveMultiplayerBetOutSignal>().To<MultiplayerBetOutCommand>();
        commandBinder.Bind<JoinMultiplayerRoomSignal>().To<JoinMultiplayerRoomCommand>();
        commandBinder.Bind<ShowRoomPeopelsSignal>().To<ShowRoomPeopelsCommand>();
        commandBinder.Bind<CreateRoomFiltersSignal>().To<CreateRoomFiltersCommand>();
        commandBinder.Bind<CreateRoomSportsSignal>().To<CreateRoomSportsCommand>();
        commandBinder.Bind<SelectRoomSportSignal>().To<SelectRoomSportCommand>();
        commandBinder.Bind<ReloadRoomMatchesCommandSignal>().To<ReloadRoomMatchesCommand>();
        commandBinder.Bind<SaveRoomMatchesSignal>().To<SaveRoomMatchesCommand>();
        commandBinder.Bind<CreateRoomMatchesSignal>().To<CreateRoomMatchesCommand>();
        commandBinder.Bind<SendCreateRoomRequestSignal>().To<SendCreateRoomRequestCommand>();
        commandBinder.Bind<UpdatePlayerAfterPurchaseSignal>().To<UpdatePlayerAfterPurchaseCommand>();
        commandBinder.Bind<UpdatePlayerAfterAwardCurrencySignal>().To<UpdatePlayerAfterAwardCurrencyCommand>();
        commandBinder.Bind<StartLoadingFriendsCommandSignal>().To<StartLoadingFriendsCommand>();
        commandBinder.Bind<SideMenuCreateFriendsCommandSignal>().To<SideMenuCreateFriendsCommand>();
        commandBinder.Bind<FillFriendsPageSignal>().To<FillFriendsPageCommand>();
        commandBinder.Bind<DestroyFriendsPageSignal>().To<DestroyFriendsPageCommand>();
        commandBinder.Bind<InviteFriendsSignal>().To<InviteFriendsCommand>();
        // Its payload is the room id; InvitePlayersToCreatedRoomCommand sends nothing when no
        // friend is picked.
        commandBinder.Bind<InvitePlayersToCreatedRoomSignal>().To<InvitePlayersToCreatedRoomCommand>();
        commandBinder.Bind<ShareFacebookCommandSignal>().To<ShareFacebookCommand>();
        commandBinder.Bind<TutorialMenuButtonPressedSingal>().To<TutorialMenuButtonPressedCommand>();

        // Each view type gets its mediator when an instance of that view registers, and the
        // mediator's injected View is that instance.
        mediationBinder.Bind<SplashScreenView>().To<SplashScreenMediator>();
        mediationBinder.Bind<TopMenuView>().To<TopMenuMediator>();
        mediationBinder.Bind<UILockerView>().To<UILockerMediator>();
        mediationBinder.Bind<CarouselView>().To<CarouselMediator>();
        mediationBinder.Bind<MatchItemView>().To<MatchItemMediator>();
        // GreenButtonMediator reads the containers of the view's Screen, so Screen must be set
        // before a tap or a text or status signal reaches it.
        mediationBinder.Bind<GreenButtonView>().To<GreenButtonMediator>();
        mediationBinder.Bind<MatchContainerView>().To<MatchContainerMediator>();
        mediationBinder.Bind<PopUpInfoContainerView>().To<PopUpInfoContainerMediator>();
        mediationBinder.Bind<BetInContainerView>().To<BetInContainerMediator>();
        mediationBinder.Bind<BetOutContainerView>().To<BetOutContainerMediator>();
        mediationBinder.Bind<FavoritesSportContainerView>().To<FavoritesSportContainerMediator>();
        mediationBinder.Bind<PopUpCashierView>().To<PopUpCashierMediator>();
        mediationBinder.Bind<SceneMultiplayerView>().To<SceneMultiplayerMediator>();
        mediationBinder.Bind<MPRoomListView>().To<MPRoomListMediator>();
        mediationBinder.Bind<MPFilterSportContainerView>().To<MPFilterSportContainerMediator>();
        mediationBinder.Bind<MPFilterCountryContainerView>().To<MPFilterCountryContainerMediator>();
        mediationBinder.Bind<MPFilterLeagueContainerView>().To<MPFilterLeagueContainerMediator>();
        mediationBinder.Bind<MPRoomItemView>().To<MPRoomItemMediator>();
        mediationBinder.Bind<TennisScoreView>().To<TennisScoreMediator>();
        mediationBinder.Bind<RoomDetailsView>().To<RoomDetailsMediator>();
        mediationBinder.Bind<MPTutorialLockerView>().To<MPTutorialLockerMediator>();
        mediationBinder.Bind<RoomBetInView>().To<RoomBetInMediator>();
        mediationBinder.Bind<RoomPeopelsView>().To<RoomPeopelsMediator>();
        mediationBinder.Bind<BetSizePopUpView>().To<BetSizePopUpMediator>();
        mediationBinder.Bind<CreateRoomView>().To<CreateRoomMediator>();
        mediationBinder.Bind<PopUpFreeCreditsView>().To<PopUpFreeCreditsMediator>();
        mediationBinder.Bind<MessageBoxView>().To<MessageBoxMediator>();
        mediationBinder.Bind<ToolTipView>().To<ToolTipMediator>();
        mediationBinder.Bind<AnimationControllerView>().To<AnimationControllerMediator>();
        mediationBinder.Bind<LobbyTutorialLockerView>().To<LobbyTutorialLockerMediator>();
        mediationBinder.Bind<FriendsMenuView>().To<FriendsMenuMediator>();
        // Mediation is looked up by the view's own type, so the subclass InitialFriendsMenuView
        // needs its own line to get the same FriendsMenuMediator.
        mediationBinder.Bind<InitialFriendsMenuView>().To<FriendsMenuMediator>();
        mediationBinder.Bind<RoomInviteFriendsContainerView>().To<RoomInviteFriendsContainerMediator>();
        mediationBinder.Bind<TutorialMenuView>().To<TutorialMenuMediator>();
        mediationBinder.Bind<PopUpNotificationsView>().To<PopUpNotificationsMediator>();
        mediationBinder.Bind<InviteNotificationView>().To<InviteNotificationMediator>();
        mediationBinder.Bind<BetoutNotificationView>().To<BetoutNotificationMediator>();
    }

    /// <summary>
    /// A pool of that name, whose items are made from the resource of the same name.
    /// </summary>
    private void BindPool(string name)
    {
        // The pool is bound by name and as a singleton, so every injection under that name shares
        // one pool. GetInstance then builds it at once and gives it a ResourceInstanceProvider,
        // which makes new items from the resource with the pool's name. The binding must come
        // first for GetInstance to find it.
        injectionBinder.Bind<IPool<GameObject>>().To<Pool<GameObject>>().ToSingleton().ToName(name);
        ((Pool<GameObject>)injectionBinder.GetInstance<IPool<GameObject>>(name)).instanceProvider = new ResourceInstanceProvider(name);
    }

    /// <summary>
    /// Runs after mapBindings, so StartSignal is already a singleton bound to StartCommand.
    /// </summary>
    public override void Launch()
    {
        injectionBinder.GetInstance<StartSignal>().Dispatch();
    }
}
