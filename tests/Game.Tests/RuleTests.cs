/*
 * Checks game rules through Play: paytable scoring by setting private fields and calling GetWin,
 * the third reel's wait after a pair, holiday dates in the pause output, and banner answers from
 * CrossServer. Each Play seeds the random state and, unless given one, gets a fresh temporary
 * HOME.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

// The rules that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Each row gives three reel items, the bet, then the expected _win and win_type; the last row,
    /// (2,3,0) at bet 3, expects no win and type 0.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 1, 3, 5000, 1)]
    [InlineData(1, 1, 1, 2, 2500, 1)]
    [InlineData(1, 1, 1, 1, 1000, 1)]
    [InlineData(2, 2, 2, 1, 80, 2)]
    [InlineData(1, 2, 2, 1, 240, 2)]
    [InlineData(1, 1, 2, 2, 1440, 2)]
    [InlineData(3, 1, 3, 1, 120, 3)]
    [InlineData(4, 4, 4, 2, 50, 4)]
    [InlineData(5, 5, 1, 1, 30, 5)]
    [InlineData(6, 6, 6, 3, 30, 6)]
    [InlineData(3, 4, 5, 1, 5, 7)]
    [InlineData(5, 1, 3, 2, 30, 7)]
    [InlineData(6, 6, 0, 1, 5, 8)]
    [InlineData(0, 6, 2, 3, 6, 9)]
    [InlineData(6, 1, 0, 1, 6, 9)]
    [InlineData(2, 3, 0, 3, 0, 0)]
    public void PaytableWinsByBetWithTheWildTripling(int a, int b, int c, int bet, int win, int type)
    {
        Play play = new Play();
        // Writing the result and bet straight into private fields lets GetWin score them without a
        // spin.
        play.SetField("reel_item", new[] { a, b, c });
        play.SetField("_bet", bet);
        play.Call("GetWin");
        Assert.Equal(win, play.Field("_win"));
        Assert.Equal(type, play.Field("win_type"));
    }

    [Fact]
    public void APromisingPairWaitsLongerForTheThirdReel()
    {
        // Seed 184 spins (2,2,0) and draws the shortest wait for the third reel, which a promising pair lengthens.
        Play play = new Play(184);
        play.Do("tap bt_spin");
        float second = -1, third = -1;
        for (int i = 0; i < 600 && third < 0; i++)
        {
            play.Wait(Host.FrameTime);
            // Only the first matching log line sets the time, because the guard keeps an earlier
            // value.
            second = second < 0 && Regex.IsMatch(play.Output, @"Value: \d+, 1") ? UnityEngine.Time.time : second;
            third = third < 0 && Regex.IsMatch(play.Output, @"Value: \d+, 2") ? UnityEngine.Time.time : third;
        }
        int travel = int.Parse(Regex.Match(play.Output, @"Value: (\d+), 1").Groups[1].Value);
        Assert.Contains("Result: (2,2,0)", play.Output);
        // If travel were 10, the gap must reach (2+20+10)*0.03 = 0.96 s, less one frame for
        // sampling lag.
        Assert.True(third - second >= (2 + 20 + travel) * 0.03f - Host.FrameTime, "waited " + (third - second));
    }

    [Fact]
    public void HolidayNotificationsRollToNextYearOncePassed()
    {
        string paused = new Play().Do("pause");
        string[] days = { "01-01", "02-14", "03-17", "07-04", "10-31", "12-24", "12-25" };
        for (int i = 0; i < days.Length; i++)
        {
            // Notifications are numbered from 101 in the order of days.
            DateTime date = DateTime.Parse(Regex.Match(paused, "#" + (101 + i) + @" (\S+ \S+)").Groups[1].Value);
            Assert.Equal(days[i], date.ToString("MM-dd"));
            Assert.InRange(date.Date, DateTime.Today, DateTime.Today.AddYears(1));
        }
    }

    [Theory]
    [InlineData("")]
    [InlineData("http://cross.zensavik.example/images/promo.png")]
    [InlineData("|market://details?id=com.example.promo")]
    public void BannerInfoWithoutImageAndLinkShowsNothing(string answer)
    {
        CrossServer.Answer = answer;
        Play first = new Play();
        int requests = CrossServer.Requests;
        Play second = new Play(home: first.Home);
        Assert.True(second.WaitFor(() => CrossServer.Requests > requests));
        // A condition that never holds just runs frames for 0.3 s, so a late banner would show.
        second.WaitFor(() => false, 0.3f);
        Assert.DoesNotContain("Banner ", second.Screen());
        // Image fetches also raise Requests, so exactly one more means no image was fetched.
        Assert.Equal(requests + 1, CrossServer.Requests);
    }
}
