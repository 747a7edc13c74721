/*
 * Each test starts the game through Play, taps buttons by name, sends pause, resume or messages,
 * and waits. It then checks the screen text, the credit, bet and win numbers, and console lines
 * such as [sound], [admob], [playgames], [open] and [notification]. A Play given an earlier Play's
 * Home starts again on that home's saved data, which is how the tests check what lasts over a
 * restart. Saved values are set ahead with SecurityPlayerPrefs, mostly in the before action, and
 * CrossServer answers the cross-promotion requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// One test a job of the design, each through the example's scene and host as a player plays it.
public class JobTests
{
    // Seed 46 makes the first spin (3,3,3): win type 3, 40 a bet.
    private const int WINNING_SEED = 46;

    // Opens the free-credits popup with the reward's time up; the popup reads the clock once a second.
    private static Play FreeCreditsReady(string reward = "hourly")
    {
        Play play = new Play(before: () => SecurityPlayerPrefs.SetString(reward, DateTime.UtcNow.AddMinutes(-1).ToString()));
        play.Do("tap bt_free");
        Assert.True(play.WaitFor(() => play.Screen().Contains("COLLECT NOW"), 3));
        return play;
    }

    [Fact]
    public void StartShowsTheFirstMachineThenTheSavedOne()
    {
        Play first = new Play(WINNING_SEED);
        // Numbers reads credits, bet and win; a first start shows 300 credits, bet 3 and no win.
        Assert.Equal(new[] { 300, 3, 0 }, first.Numbers());
        // Two bet-one taps from 3 give 1, then 2, so the restart on the same home shows 300 - 2 +
        // win credits, bet 2, no win and the same reel symbols.
        first.Do("tap bt_betone", "tap bt_betone");
        int win = first.Spin().win;
        string[] payLines = first.PayLines();

        Play second = new Play(home: first.Home);
        Assert.Equal(new[] { 300 - 2 + win, 2, 0 }, second.Numbers());
        Assert.Equal(payLines, second.PayLines());
        // The plain key Credit must not appear in the prefs file, so the credit saved through
        // SecurityPlayerPrefs is not written under that name.
        Assert.DoesNotContain("Credit", File.ReadAllText(Path.Combine(first.Home, ".unity3d", "data", "playerprefs.txt")));
        Assert.Equal(new[] { 300, 3, 0 }, new Play().Numbers());
    }

    [Fact]
    public void SpinTakesTheBetStopsTheReelsInTurnAndPaysTheWin()
    {
        Play play = new Play(WINNING_SEED);
        // The second tap comes while the reels turn and starts no spin, so there is one Result
        // only, and 300 - 3 = 297 is taken before any win.
        string spin = play.Do("tap bt_spin", "tap bt_spin");
        Assert.Single(Regex.Matches(spin, "Result:"));
        Assert.Equal(297, play.Number("CREDITS"));

        play.Wait(5);
        Assert.Contains("Images/coin", play.Screen());
        play.Wait(3);
        // The digit after each Value line is read as the stopping reel, which must come in turn 0,
        // 1, 2.
        string[] brakes = Regex.Matches(play.Output, @"Value: \d+, (\d)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "0", "1", "2" }, brakes);
        Assert.Equal(new[] { "Images/item_3", "Images/item_3", "Images/item_3" }, play.PayLines());
        // Win type 3 pays 40 a bet, so 40 × 3 = 120 and the credits read 297 + 120 = 417, with bet
        // 3 and win 120.
        Assert.Equal(new[] { 297 + 120, 3, 120 }, play.Numbers());
        Assert.Contains("[sound] win", play.Output);
        Assert.Contains("Images/light_on", play.Screen());
        Assert.Contains("Result:", play.Do("tap bt_spin"));
        play.Wait(8);
        Assert.Contains("[playgames] achievement ACHIEVEMENT_ID_3: 100%", play.Do("tap bt_setting", "tap ACHIEVEMENTS"));
    }

    [Fact]
    public void NoSpinWithTheCreditUnderTheBet()
    {
        Play play = new Play(before: () => SecurityPlayerPrefs.SetInt("Credit", 2));
        // A credit of 2 is under the starting bet of 3, so the tap starts nothing and takes
        // nothing.
        Assert.DoesNotContain("Result:", play.Do("tap bt_spin"));
        Assert.Equal(2, play.Number("CREDITS"));
    }

    [Fact]
    public void BetOneStepsThroughOneToThreeButNotWhileSpinning()
    {
        Play play = new Play();
        // Four taps from the starting bet 3 read 1, 2, 3, 1, because past 3 the bet wraps to 1.
        int[] bets = Enumerable.Range(0, 4).Select(_ => { play.Do("tap bt_betone"); return play.Number("BET"); }).ToArray();
        Assert.Equal(new[] { 1, 2, 3, 1 }, bets);

        // The bet stays 1 because bet one is ignored while the reels turn; otherwise it would read
        // 2.
        play.Do("tap bt_spin", "tap bt_betone");
        Assert.Equal(1, play.Number("BET"));
    }

    [Fact]
    public void BetMaxBetsWhatTheCreditAllowsAndSpins()
    {
        Play play = new Play();
        play.Do("tap bt_betone");
        // From bet 1, bet max raises the bet to 3 and spins at once: 300 - 3 = 297. With a credit
        // of 2 it bets 2 and leaves 0, and with 0 nothing spins.
        Assert.Contains("Result:", play.Do("tap bt_betmax"));
        Assert.Equal(new[] { 297, 3 }, play.Numbers().Take(2));

        Play poor = new Play(before: () => SecurityPlayerPrefs.SetInt("Credit", 2));
        Assert.Contains("Result:", poor.Do("tap bt_betmax"));
        Assert.Equal(new[] { 0, 2 }, poor.Numbers().Take(2));

        Play broke = new Play(before: () => SecurityPlayerPrefs.SetInt("Credit", 0));
        Assert.DoesNotContain("Result:", broke.Do("tap bt_betmax"));
        Assert.Equal(0, broke.Number("CREDITS"));
    }

    [Fact]
    public void FreeCreditsPopupOpensAndClosesThroughInterstitials()
    {
        Play play = FreeCreditsReady();
        Assert.Contains("[admob] interstitial", play.Output);
        Assert.Equal(300, play.Number("CREDIT"));
        Assert.Matches("DAILY FREE CREDITS\"\n +New Game Object \"00:59:\\d\\d\"", play.Screen());
        play.Wait(0.55f);
        Assert.Contains("Images/bt_free_fire [button]", play.Screen());

        Assert.Contains("[admob] interstitial", play.Do("tap bt_close"));
        Assert.DoesNotContain("FreeView", play.Screen());
    }

    [Fact]
    public void HourlyCreditsCollectOnceTheHourIsUp()
    {
        Play early = new Play();
        early.Do("tap bt_free");
        Assert.Contains("HourlyObject Images/bt_blue [button, disabled]", early.Screen());
        // A disabled button cannot be tapped, so Do answers that no button matches.
        Assert.Equal("no button matches HourlyObject", early.Do("tap HourlyObject").Trim());

        Play play = FreeCreditsReady();
        play.Do("tap HourlyObject");
        play.Wait(1.5f);
        // The hourly collect adds 25 (300 + 25 = 325), shown after the 1.5 wait; the button turns
        // disabled and the hour counts down again from 00:59:5x.
        Assert.Equal(325, play.Number("CREDITS"));
        Assert.Equal(325, play.Number("CREDIT"));
        Assert.Contains("HourlyObject Images/bt_blue [button, disabled]", play.Screen());
        Assert.Matches("HOURLY FREE CREDITS\"\n +New Game Object \"00:59:5\\d\"", play.Screen());
        Assert.Contains("Images/coin", play.Screen());
    }

    [Fact]
    public void DailyCreditsCollectOnceTheDayIsUp()
    {
        Play play = FreeCreditsReady("daily");
        play.Do("tap DailyObject");
        play.Wait(1.5f);
        // The daily collect adds 250 (300 + 250 = 550), and its timer restarts near 24 hours.
        Assert.Equal(550, play.Number("CREDIT"));
        Assert.Contains("DailyObject Images/bt_blue [button, disabled]", play.Screen());
        Assert.Matches("\"23:59:5\\d\"", play.Screen());
    }

    [Fact]
    public void RewardedVideoWatchedToTheEndEarnsTwenty()
    {
        Play play = new Play();
        play.Do("tap bt_free");
        Assert.Contains("[ads] rewardedVideo", play.Do("tap RewardAds"));
        Assert.Contains("FREE CREDITS EARNED", play.Screen());
        // OK closes the popup and pays the reward: 300 + 20 = 320.
        play.Do("tap OK");
        play.Wait(1.5f);
        Assert.Equal(320, play.Number("CREDITS"));
        Assert.Equal(320, play.Number("CREDIT"));
        Assert.DoesNotContain("FREE CREDITS EARNED", play.Screen());
    }

    [Fact]
    public void OptionsPopupSetsSoundAndOpensTheStoreAndPlayGames()
    {
        Play play = new Play();
        play.Do("tap bt_setting");
        Assert.Contains("\"SOUND ON\"", play.Screen());
        Assert.DoesNotContain("[sound]", play.Do("tap SOUND"));
        Assert.Contains("\"SOUND OFF\"", play.Screen());
        Assert.Contains("[playgames] no achievements", play.Do("tap ACHIEVEMENTS"));
        Assert.Contains("[playgames] leaderboard LEADERBOARD_ID", play.Do("tap LEADERBOARD"));
        Assert.Contains("[open] market://search?q=pub:NovaPlay Studio", play.Do("tap MORE GAMES"));
        Assert.Contains("[open] market://details?id=com.novaplay.triple", play.Do("tap WRITE A REVIEW"));
        Assert.Contains("[admob] interstitial", play.Do("tap bt_close"));
        Assert.DoesNotContain("OPTIONS", play.Screen());

        // A restart on the same home keeps the sound off: a spin prints no [sound] line, and the
        // options still read SOUND OFF.
        Play again = new Play(home: play.Home);
        Assert.DoesNotContain("[sound]", again.Do("tap bt_spin"));
        again.Do("tap bt_setting");
        Assert.Contains("\"SOUND OFF\"", again.Screen());
    }

    [Fact]
    public void LeaderboardButtonShowsTheTotalWin()
    {
        Play play = new Play(WINNING_SEED);
        play.Spin();
        // The board holds the win of that single spin: 40 × 3 = 120.
        Assert.Contains("[playgames] leaderboard LEADERBOARD_ID: 120", play.Do("tap bt_leader"));
    }

    [Fact]
    public void ReviewPromptComesAfterFiftyPlaysUntilReviewed()
    {
        // PlayCount 51 is past fifty, so the prompt can come; Prompted opens and closes the
        // options up to 300 times and returns true on the first prompt.
        Play play = new Play(before: () => SecurityPlayerPrefs.SetInt("PlayCount", 51));
        bool Prompted()
        {
            for (int i = 0; i < 300; i++)
            {
                play.Do("tap bt_setting", "tap bt_close");
                if (play.Screen().Contains("Enjoying TRIPLE DIAMOND?"))
                {
                    return true;
                }
            }
            return false;
        }

        Assert.True(Prompted());
        // LATER leaves the prompt able to return, while REVIEW NOW opens the store page, after
        // which no prompt comes in 300 more rounds.
        play.Do("tap LATER");
        Assert.DoesNotContain("Enjoying", play.Screen());
        Assert.True(Prompted());
        Assert.Contains("[open] market://details?id=com.novaplay.triple", play.Do("tap REVIEW NOW"));
        Assert.False(Prompted());
    }

    [Fact]
    public void CrossPromotionBannerFromTheSecondStartOn()
    {
        // The answer is an image URL and a store URL, split by a bar.
        CrossServer.Answer = "http://cross.zensavik.example/images/promo.png|market://details?id=com.example.promo";
        Play first = new Play();
        Assert.False(first.WaitFor(() => first.Screen().Contains("Banner "), 0.5f));

        Play second = new Play(home: first.Home);
        Assert.True(second.WaitFor(() => second.Screen().Contains("BannerClose")));
        // The second start saves the image as promo.png under the cache folder, and the third
        // start shows the banner without requesting the image again.
        Assert.True(File.Exists(Path.Combine(first.Home, ".unity3d", "cache", "promo.png")));
        Assert.Contains("[open] market://details?id=com.example.promo", second.Do("tap Banner"));
        Assert.DoesNotContain("Banner ", second.Screen());

        int images = CrossServer.ImageRequests;
        Play third = new Play(home: first.Home);
        Assert.True(third.WaitFor(() => third.Screen().Contains("BannerClose")));
        Assert.Equal(images, CrossServer.ImageRequests);
        Assert.DoesNotContain("[open]", third.Do("tap BannerClose"));
        Assert.DoesNotContain("Banner ", third.Screen());

        // Pausing and resuming does not bring a closed banner back at once, but a banner time five
        // hours in the past does.
        third.Do("pause", "resume");
        Assert.False(third.WaitFor(() => third.Screen().Contains("BannerClose"), 0.5f));
        SecurityPlayerPrefs.SetString("banner", DateTime.UtcNow.AddHours(-5).ToString());
        third.Do("pause", "resume");
        Assert.True(third.WaitFor(() => third.Screen().Contains("BannerClose")));
    }

    [Fact]
    public void BackgroundSchedulesNotificationsAndComingBackCancelsTheRewardOnes()
    {
        Play play = new Play();
        string paused = play.Do("pause");
        string[] ids = Regex.Matches(paused, @"\[notification\] #(\d+) ").Select(m => m.Groups[1].Value).ToArray();
        // Pausing schedules ids 1 to 9, then 101 to 107, in this order.
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "101", "102", "103", "104", "105", "106", "107" }, ids);
        DateTime hourly = DateTime.Parse(Regex.Match(paused, @"#1 (\S+ \S+)").Groups[1].Value);
        Assert.InRange(hourly, DateTime.Now.AddMinutes(4), DateTime.Now.AddMinutes(5));
        Assert.Matches(@"#3 \S+ \S+ TRIPLE DIAMOND: ★Time for a BIG WIN!", paused);

        string resumed = play.Do("resume");
        Assert.Contains("[notification] #1 cancelled", resumed);
        Assert.Contains("[notification] #2 cancelled", resumed);
    }

    [Fact]
    public void NativeConfirmAnswersOpenTheReviewOrPayTheAdReward()
    {
        Play play = new Play();
        // The answers REVIEW and GetAdReward, sent to Game's ResultConfirmView, open the store
        // page and pay 20: 300 + 20 = 320.
        Assert.Contains("[open] market://details?id=com.novaplay.triple", play.Do("send Game ResultConfirmView REVIEW"));
        play.Do("send Game ResultConfirmView GetAdReward");
        Assert.Equal(320, play.Number("CREDITS"));
    }
}
