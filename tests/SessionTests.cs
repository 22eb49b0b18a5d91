/*
 * Covers the session lifecycle: connection loss and reconnect, pause and scene reload, forced
 * logout, moving from guest to Facebook, settings, analytics, and the pinned connection to the
 * hub. Tests push events from the test server or the host (pause, resume, quit) and read the
 * UILocker, Loader and labels that follow. Play.Restart reloads scene 0 on the same server, so
 * saved state carries over. S12 builds X.509 certificates with BouncyCastle around the pinned RSA
 * key and around a fresh random key to see which chains the request's verifier accepts.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.IOC.Signal;
using Facebook.Unity;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using StandIn;
using UnityEngine;
using Xunit;

public class SessionTests
{
    [Fact]
    public void S3_LostConnectionReconnectsFromTheMessage()
    {
        var server = Play.Start();

        server.DropConnections();
        Engine.Run(1);
        // The locker shows the localization key itself as its text.
        Assert.Equal("PopUp_General_No_Internet", Play.Label("GameRoot/UILocker/Message/Text"));
        Host.Execute("click LockerButton");
        // The button shows the connecting key until the reconnect finishes in the next second.
        Assert.Equal("PopUp_General_Connecting_Button", Play.Label("GameRoot/UILocker/Message/LockerButton"));
        Engine.Run(1);
        Assert.False(Play.Shown("UILocker"));
        // GetPlayerInfo runs once at start and once after the reconnect, and a single connection
        // stays open.
        Assert.Equal(2, server.Calls.Count(c => c.Key == "GetPlayerInfo"));
        Assert.Equal(1, server.OpenConnections);

        server.Reconnecting();
        server.Reconnecting();
        Engine.Run(1);
        // Two reconnecting events in a row show the Loader; Reconnected then clears the screen.
        Assert.True(Play.Shown("Loader"));
        server.Reconnected();
        Engine.Run(1);
        Assert.False(Play.Shown("UILocker"));
    }

    [Fact]
    public void S4_LongPauseReloadsTheSceneAndQuitCloses()
    {
        var server = Play.Start();
        var firstRoot = UnityEngine.Object.FindObjectOfType<GameRoot>();

        Host.Execute("pause");
        Host.Execute("resume");
        Engine.Run(1);
        // A short pause keeps the same GameRoot, so nothing was reloaded.
        Assert.True(firstRoot == UnityEngine.Object.FindObjectOfType<GameRoot>());

        Host.Execute("pause");
        var locker = firstRoot.gameObject.GetComponentsInChildren<UILockerMediator>().Single();
        // _startPause is moved six minutes back by reflection so the resume counts as a long pause
        // without waiting.
        typeof(UILockerMediator).GetField("_startPause", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(locker, DateTime.Now - TimeSpan.FromMinutes(6));
        Host.Execute("resume");
        Assert.True(Play.Shown("Loader"));
        Engine.Run(5);
        // After the reload the old GameRoot is destroyed, and UnityEngine.Object's == reports a
        // destroyed object as null.
        Assert.True(firstRoot == null);
        Assert.Equal("10,000", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));

        int open = server.OpenConnections;
        Host.Execute("quit");
        Engine.Run(1);
        // Quit closes exactly one connection and leaves no locker.
        Assert.Equal(open - 1, server.OpenConnections);
        Assert.False(Play.Shown("UILocker"));
    }

    [Fact]
    public void S5_ForcedLogoutLogsOutOfFacebook()
    {
        var server = Play.Start();
        FB.LogInWithReadPermissions();
        bool registration = false;
        Play.Get<RegistrationScreenShowSignal>().AddListener(show => registration = show);

        server.ForceLogout();
        Engine.Run(1);
        Assert.Equal("Same Player ID just logged in from another device", Play.Label("GameRoot/UILocker/Message/Text"));
        Host.Execute("click LockerButton");

        Assert.False(Play.Shown("UILocker"));
        // Confirming the message clears the stored player id to "", logs out of Facebook, empties
        // the bets and raises the registration screen signal with true.
        Assert.Equal("", PlayerIdModel.GetPlayerId());
        Assert.False(FB.IsLoggedIn);
        Assert.Empty(Play.Get<PlayerInfoModel>().Bets);
        Assert.True(registration);
    }

    [Fact]
    public void S6_GuestLogsInWithFacebook()
    {
        var server = Play.Start();
        var guestId = PlayerIdModel.GetPlayerId();

        // logout_as_guest moves the guest to a Facebook account, with the Loader shown until the
        // engine runs.
        Play.Get<LogInLogOutHandlerSignal>().Dispatch("logout_as_guest");
        Assert.True(Play.Shown("Loader"));
        Engine.Run(1);

        Assert.False(Play.Shown("UILocker"));
        var player = Play.Get<PlayerInfoModel>();
        Assert.Equal(RegistrationTypeEnum.Facebook, player.RegistrationType);
        // A new player id replaces the guest's and is stored, so the test server now holds two
        // players.
        Assert.NotEqual(guestId, player.PlayerId);
        Assert.Equal(player.PlayerId, PlayerIdModel.GetPlayerId());
        Assert.Equal("100001", Play.Get<GetPlayerInfoRequest>().FacebookId);
        Assert.Equal(2, server.Players.Count);
    }

    [Fact]
    public void S7_SettingsMuteMailOddsAndLanguage()
    {
        Play.Start();

        Play.Get<SoundMuteCommandSignal>().Dispatch(true);
        Assert.True(SoundManagerView.IsMuted);
        Assert.True(Play.Get<ApplicationModel>().IsSoundMuted);
        // Only the view is unmuted; after Restart it is muted again from the setting the signal
        // saved.
        SoundManagerView.MuteSound(false);
        Play.Restart();
        Assert.True(SoundManagerView.IsMuted);

        Play.Get<SendUsEmailCommandSignal>().Dispatch();
        // The opened URL is a mailto link whose subject carries the app name and version, with the
        // space encoded as %20.
        Assert.StartsWith("mailto:support@feedback.example?subject=OddsBlast%20ver%201.0", UnityEngine.Application.LastOpenedUrl);
        // Only has to run without throwing.
        Play.Get<GetPhoneDetailsCommandSignal>().Dispatch();

        bool told = false;
        Play.Get<OddTypeChangingSignal>().AddListener(() => told = true);
        Play.Get<ApplicationModel>().IsOddTypeAmerican = true;
        Assert.True(told);
        // American odds from decimal: 3.0 gives (3.0 − 1) × 100 = +200, and 1.5 gives −100 / (1.5
        // − 1) = −200.
        Assert.Equal("+200", ApplicationModel.GetOdds(3.0));
        Assert.Equal("-200", ApplicationModel.GetOdds(1.5));
        Play.Get<ApplicationModel>().IsOddTypeAmerican = false;
        Assert.Equal("1.50", ApplicationModel.GetOdds(1.5));

        var popup = UnityEngine.Object.FindObjectOfType<UIPopupList>();
        Assert.Equal(new[] { "English", "Russian", "Spanish", "Portuguese" }, popup.items);
        // Choosing from the popup sets Localization.language and the icon sprite; setting the
        // language directly updates the popup back.
        popup.value = "Russian";
        Assert.Equal("Russian", Localization.language);
        Assert.Equal("28", popup.transform.FindChild("LanguageIcon").GetComponent<UISprite>().spriteName);
        Localization.language = "English";
        Assert.Equal("English", popup.value);
        // The popup of the scene before the restart no longer hears language changes.
        Assert.Single(Localization.onLocalize.GetInvocationList());
    }

    [Fact]
    public void S8_AnalyticsRecordsVisitsPingsAndEvents()
    {
        Play.Start();
        // Each sent event is a "category/action/..." string in one list.
        var sent = GoogleAnalyticsV3.instance.Sent;
        Assert.Contains(sent, e => e.StartsWith("User Acquisition Funnel/Install/"));
        Assert.Contains(sent, e => e.StartsWith("Daily Performance/App activated/"));

        Play.Get<SendGALogEventSignal>().Dispatch("Tech Related", "Test", 1);
        // The GA label joins category, action and player id with commas.
        Assert.Contains(sent, e => e.StartsWith("Tech Related/Test/Tech Related,Test," + PlayerIdModel.GetPlayerId()));
        Play.Get<SendUnityAnalyticsEventSignal>().Dispatch(true, "test_event", new System.Collections.Generic.Dictionary<string, string> { { "k", "v" } });
        var unity = UnityEngine.Analytics.Analytics.Sent.Last();
        Assert.Equal("test_event", unity.Key);
        Assert.Equal("v", unity.Value["k"]);

        Play.Restart();
        // A restart on the same install counts as the second visit.
        Assert.Contains(GoogleAnalyticsV3.instance.Sent, e => e.StartsWith("User Acquisition Funnel/2nd_Visit/"));
    }

    [Fact]
    public void S12_EveryHubRequestIsPinned()
    {
        var server = Play.Start();
        Play.Restart();
        // The last hub request after a restart carries every header checked below.
        var request = server.LastRequest;
        Assert.Equal(PlayerIdModel.GetPlayerId(), request.Headers["PlayerId"]);
        Assert.Equal(PlayerIdModel.GetPlayerDeviceId(), request.Headers["DeviceId"]);
        // The Authorization header is compared as a fixed Basic literal.
        Assert.Equal("Basic WU9VUl9BUFBfVVNFUjpZT1VSX0FQUF9UT0tFTg==", request.Headers["Authorization"]);
        Assert.True(request.UseAlternateSSL);

        var verifier = request.CustomCertificateVerifyer;
        // The pinned hex is wrapped as the key bits of a SubjectPublicKeyInfo with the RSA
        // algorithm identifier, so PublicKeyFactory can read it as an RSA key.
        var pinned = (RsaKeyParameters)Org.BouncyCastle.Security.PublicKeyFactory.CreateKey(
            new SubjectPublicKeyInfo(new AlgorithmIdentifier(PkcsRsa), Org.BouncyCastle.Utilities.Encoders.Hex.Decode(PinnedKey)));
        // A freshly generated key that does not match the pin.
        var other = (RsaKeyParameters)NewKeyPair().Public;
        var host = new Uri("https://signalr-front-prod.matchhost.example/signalr/");
        Assert.True(verifier.IsValid(host, new[] { Certificate(pinned) }));
        Assert.False(verifier.IsValid(host, new[] { Certificate(other) }));
        // For the loopback address, a certificate with any key is accepted.
        Assert.True(verifier.IsValid(new Uri("https://127.0.0.1/signalr/"), new[] { Certificate(other) }));
        // An empty chain is rejected.
        Assert.False(verifier.IsValid(host, new X509CertificateStructure[0]));
    }

    /// <summary>
    /// The rsaEncryption object identifier used to wrap the pinned key.
    /// </summary>
    private static readonly DerObjectIdentifier PkcsRsa = new DerObjectIdentifier("1.2.840.113549.1.1.1");

    /// <summary>
    /// The pinned public key in hex, read back into an RSA key by S12.
    /// </summary>
    private const string PinnedKey = "3082010A0282010100D6B63C87FF9CB59B6EE41B209271EE079CB35A4791FD60272C58E92CC82A89056DF089370443891CFF2BE45EE3A4AB419567D45FACFBCEC39EEFD5CE86A65E9DB45D4182F5B612AA3002D8A33C6375EC4B518DE42698201BD2B590A1ECCA4F1F1C7B9388B52FBD57D37C67E6A3BD618127B5215B274315193E44CC93C63B18B41F6752772652FB2CEA1351AC196B99995DA0ABDC6A614C08AAEC801A3DEA33554A3A48F18D8D517128E4923E159C79DD83EAD13DA9FA7AF892203857ACCAB082A7B98AF9644913166F7AD2481B3A64A1BC02AC684ED965F42AD1169E9E02923045BABC681E1E3C12FAF85C1D07D30E8C413CE43D3CC9E4AAD230F81B017304B50203010001";

    private static Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair NewKeyPair()
    {
        var generator = new RsaKeyPairGenerator();
        // A new SecureRandom and a 1024-bit size, so each call gives a different key pair.
        generator.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new SecureRandom(), 1024));
        return generator.GenerateKeyPair();
    }

    /// <summary>A certificate for that public key, signed by another key (only the key is checked).</summary>
    private static X509CertificateStructure Certificate(RsaKeyParameters publicKey)
    {
        var generator = new X509V3CertificateGenerator();
        // Fixed serial number, with the same test name as issuer and subject.
        generator.SetSerialNumber(BigInteger.One);
        generator.SetIssuerDN(new X509Name("CN=test"));
        generator.SetSubjectDN(new X509Name("CN=test"));
        // Valid from a day before to a day after now, so the certificate is inside its validity
        // period when checked.
        generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
        generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
        generator.SetPublicKey(publicKey);
        // Signed with a throwaway private key that is not the subject's, so the verifier's answer
        // rests on the public key alone.
        var signer = new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", NewKeyPair().Private);
        return generator.Generate(signer).CertificateStructure;
    }
}
