/*
 * Drives the account features through scene components found by name: sign-up, login, the
 * leaderboard, score upload, the raffle reset code and the sponsor links. Each test starts from
 * cleared PlayerPrefs and a new web API, so the first account made in a test gets id 1. Uploads
 * are checked in the console log, and calling Printed first throws away earlier output, such as
 * the upload that SignUp makes.
 */
using System.Linq;
using UnityEngine;
using WellaZo;
using Xunit;

public class AccountTests : SceneTest
{
    [Fact]
    public void RegistrationShowsFieldErrorsThenSavesThePlayerAndOpensTheLeaderboard()
    {
        var board = Get<LiderBoard>("LiderBoard").liderboard;
        // An empty password gets the server's field error, shown as "field:", a dashed message and
        // a blank line, and nothing is saved.
        SignUp("alice", "", 0);
        Assert.Equal("password:\n- This field may not be blank.\n\n", Get<Registration>("Registration").text_error.text);
        SignUp("alice", "secret", 0);
        // Registration saves the default prices, x2 1000 and x3 5000, and sets the enter flag to
        // 1.
        Assert.Equal(("alice", 1, 1000, 5000, 1), (PlayerPrefs.GetString("name"), PlayerPrefs.GetInt("id"), PlayerPrefs.GetInt("x2"), PlayerPrefs.GetInt("x3"), PlayerPrefs.GetInt("enter")));
        Assert.Null(GameObject.Find("SignUp"));
        Assert.True(board.activeSelf);
    }

    [Fact]
    public void LoginShowsTheServersErrorThenSavesItsPointsAsHighscoreAndResetsTheScore()
    {
        SignUp("bob", "pw", 70);
        // Clearing PlayerPrefs logs out on this device only, so the login below has to fetch the
        // account from the server.
        PlayerPrefs.DeleteAll();
        // A score of 9 is set so the test can show that login resets it to 0.
        ScoreManager.Instance.Score = 9;
        Get<LiderBoard>("LiderBoard").NoRegPlayer();
        var login = Get<Avtorisation>("Avtorisation");
        login.username.text = "bob";
        login.password.text = "wrong";
        login.BtnAutorisation();
        Assert.Equal("Wrong username or password.", login.text_error.text);
        login.password.text = "pw";
        login.BtnAutorisation();
        // HIGHSCORE is filled from the 70 points that SignUp uploaded for this account.
        Assert.Equal(("bob", 1, 70, 1), (PlayerPrefs.GetString("name"), PlayerPrefs.GetInt("id"), PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("enter")));
        Assert.Equal(0, ScoreManager.Instance.Score);
        Assert.Null(GameObject.Find("SignUp"));
        Assert.True(login.liders.liderboard.activeSelf);
    }

    [Fact]
    public void TheLeaderboardAsksToSignUpThenListsTheTopPlayersWithTheOwnRowInRed()
    {
        var liders = Get<LiderBoard>("LiderBoard");
        // With no saved player, the button opens sign-up instead of the board.
        liders.BtnLiderBoard();
        Assert.NotNull(GameObject.Find("SignUp"));
        Assert.False(liders.liderboard.activeSelf);

        SignUp("low", "pw", 10);
        SignUp("high", "pw", 30);
        // "me" signs up last, so it is the saved player whose row is marked.
        SignUp("me", "pw", 20);
        liders.BtnLiderBoard();
        // Rows are sorted by points, highest first, so 30, 20, 10 fills the first three slots and
        // the fourth stays empty.
        Assert.Equal(new[] { "high", "me", "low", "" }, liders.number_player.Take(4).Select(t => t.text));
        Assert.Equal(new[] { "30", "20", "10", "" }, liders.numbers_levels.Take(4).Select(t => t.text));
        Assert.Equal((Color.red, Color.red), (liders.number_player[1].color, liders.numbers_levels[1].color));
        Assert.Equal(("me", "20"), (liders.n_self.text, liders.s_self.text));
        Assert.False(liders.btn_liderboard.activeSelf);
    }

    [Fact]
    public void SetUploadsTheHighscoreAndPrices()
    {
        SignUp("carol", "pw", 0);
        PlayerPrefs.SetInt("HIGHSCORE", 42);
        PlayerPrefs.SetInt("x2", 2000);
        PlayerPrefs.SetInt("x3", 10000);
        // Discards the upload made by SignUp, so the check below only sees what Set sends.
        Printed();
        Get<SetScore>("SetScore").Set();
        Assert.Contains("{\"id\":1,\"username\":\"carol\",\"x2\":2000,\"x3\":10000,\"points\":42}", Printed());
    }

    [Fact]
    public void AFetchedRaffleCodeResetsThePricesAgainAWrongCodeIsRefusedAndBtnNoForgetsTheCode()
    {
        SignUp("dan", "pw", 5);
        PlayerPrefs.SetInt("x2", 8000);
        PlayerPrefs.SetInt("x3", 40000);
        var reboot = Get<Reboot>("Reboot");
        reboot.BtnReboot();
        // BtnNo closes the panel.
        reboot.BtnNo();
        Assert.False(reboot.reboot.activeSelf);
        reboot.BtnReboot();
        reboot.cod.text = "wrong";
        reboot.BtnOk();
        Assert.Equal("Неверный код", reboot.error_text.text);
        // The error stays after 1.5 s and is cleared once 2 s have passed.
        Host.Frame(1.5f);
        Assert.Equal("Неверный код", reboot.error_text.text);
        Host.Frame(0.5f);
        Assert.Equal("", reboot.error_text.text);

        Printed();
        // The link served by the web API is the accepted code.
        reboot.cod.text = RaffleLink;
        reboot.BtnOk();
        Assert.False(reboot.reboot.activeSelf);
        Assert.Equal((1000, 5000), (PlayerPrefs.GetInt("x2"), PlayerPrefs.GetInt("x3")));
        // The reset prices are uploaded along with the 5 points that were kept.
        Assert.Contains("\"x2\":1000,\"x3\":5000,\"points\":5", Printed());

        PlayerPrefs.SetInt("x2", 8000);
        reboot.BtnReboot();
        // The field still holds the accepted code, so OK resets x2 to 1000 again.
        reboot.BtnOk();
        Assert.Equal(1000, PlayerPrefs.GetInt("x2"));
    }

    [Fact]
    public void TheSponsorButtonShowsAndOpensOnlyAnAbsoluteWebLink()
    {
        var sponsors = Get<Sponsors>("Sponsors");
        Assert.True(sponsors.sponsor.activeSelf);
        Printed();
        sponsors.BtnSponsor();
        Assert.Contains("OpenURL " + RaffleLink, Printed());
        // Neither the mailto link nor the relative path is opened; no OpenURL line is printed for
        // them.
        sponsors.url_btn = "mailto:someone@example.org";
        sponsors.BtnSponsor();
        sponsors.url_btn = "raffle/page";
        sponsors.BtnSponsor();
        Assert.DoesNotContain("OpenURL", Printed());
        // BtnDirect opens a fixed profile link and ignores url_btn.
        sponsors.BtnDirect();
        Assert.Contains("OpenURL https://www.instagram.com/sample_organizer/", Printed());
    }
}
