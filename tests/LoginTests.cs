/*
 * Tests for the login scene and the home scene that follows it. They cover registering, then
 * logging in by email, and the server errors shown in the Message label. They also cover switching
 * between pages, guest identity across restarts, recovery mail, the keyboard button, and the home
 * screen's coins, deck and channel link.
 */
using PlayFab;
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
    [Fact]
    public void NewAccountLogsInByEmailAndReachesHome()
    {
        Register();
        Assert.Equal("Nova conta criada!", Text("Message"));
        LogIn("segredo1");
        Assert.Equal("Home", Scene);
    }

    [Fact]
    public void LoginPageShowsTheServersErrorsAndSwitchesPages()
    {
        Register();
        // Registering the same email a second time makes the server reject it. The rejection text
        // is shown as is.
        Register();
        Assert.Equal("Email address already exists", Text("Message"));
        Run("click OpenLoginButton");
        // Opening the login page removes the register page, so Find returns null.
        Assert.Null(GameObject.Find("RegisterPage"));
        LogIn("errada");
        Assert.Equal("Invalid email address or password", Text("Message"));
        Assert.Equal("Login", Scene);
    }

    [Fact]
    public void GuestLoginIsTheSamePlayerOnThisDevice()
    {
        Run("click GuestButton");
        Assert.Equal("Home", Scene);
        // Only the engine is reset, not PlayFabServer.Accounts, which acts as a restart on the
        // same device. The second guest login must reuse the existing account.
        Engine.Reset();
        Program.Start();
        Run("click GuestButton");
        Assert.Single(PlayFabServer.Accounts);
    }

    [Fact]
    public void RecoveryMailGoesToKnownAddressesOnly()
    {
        Register();
        Run("type EmailRecover bia@mail.com", "click RecoverButton");
        Assert.Equal("Email address not found", Text("Message"));
        // Recovery still works after OpenRegisterButton is clicked, and a successful send leaves
        // the login page in place.
        Run("click OpenRegisterButton", "type EmailRecover ana@mail.com", "click RecoverButton");
        Assert.Equal("Enviado email para recuperação de senha", Text("Message"));
        Assert.NotNull(GameObject.Find("LoginPage"));
    }

    [Fact]
    public void KeyboardButtonPutsItBack()
    {
        var keyboard = GameObject.Find("Keyboard").transform;
        // The keyboard is moved to the origin first, so the assertion proves that the button sets
        // y to -400.
        keyboard.position = new Vector3(0, 0, 0);
        Run("click KeyboardButton");
        Assert.Equal(new Vector3(0, -400, 0), keyboard.position);
    }

    [Fact]
    public void HomeShowsCoinsAndDeckAndOpensTheChannel()
    {
        Run("click GuestButton");
        PlayerManager.instance.playerCoins = 7;
        var output = Run("click ChannelButton");
        // The coin value 7 shows as "007", padded to three digits.
        Assert.Equal("007", Text("Coins"));
        Assert.Contains("[browser] https://community.example/channel", output);
        Assert.Contains("[audio] click", output);
        // Card3 shows the deck's sprite at index 3.
        Assert.Equal(PlayerManager.instance.deckPlayer.imageDeck[3], GameObject.Find("Card3").GetComponent<UnityEngine.UI.Image>().sprite);
    }
}
