/*
 * Each test starts a PokerServer.Server in-process on a free loopback port with two accounts, bot1
 * and bot2. It then drives Form1 the way a user would: it fills text boxes by control name, clicks
 * buttons, and parses the JSON that appears in the response box. Pair seats both bots in one
 * running game through two forms. Post sends raw requests, so a second bot can play from its own
 * thread. Dispose closes every form a test opened and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuickPokerAPIDemo.Tests
{
    /// <summary>
    /// Drives Form1 as a user does, against the stand-in server started in-process.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        readonly string url;
        readonly PokerServer.Server server;
        readonly List<Form1> forms = new List<Form1>();

        public Form1Tests()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped so that the
            // HttpListener can take that port over.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/Api/";
            probe.Stop();
            // Each account string is split at its first colon into a bot id and a password, and
            // each account starts with a balance of 1000.
            server = new PokerServer.Server(url, "bot1:secret1", "bot2:secret2");
            server.Start();
        }

        public void Dispose()
        {
            // xUnit creates a new instance of this class for each test, so every test gets its own
            // server and forms.
            forms.ForEach(form => form.Dispose());
            server.Stop();
        }

        Form1 Open(string id, string password)
        {
            var form = new Form1();
            forms.Add(form);
            form.Show();
            Type(form, "txtURL", url);
            Type(form, "txtId", id);
            Type(form, "txtPwd", password);
            return form;
        }

        static void Type(Form1 form, string box, string text)
        {
            // The Controls string indexer searches only the form's direct children by Name. It
            // returns null for an unknown name, so a mistyped box name fails here with a
            // NullReferenceException.
            form.Controls[box].Text = text;
        }

        /// <summary>
        /// Clicks the button and returns the JSON that the response box shows.
        /// </summary>
        static JObject Click(Form1 form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
            string shown = form.Controls["txtResponse"].Text;
            // Parsing starts at the first brace, which skips any text shown before the JSON. If
            // the box holds no brace at all, IndexOf returns -1 and Substring throws.
            return JObject.Parse(shown.Substring(shown.IndexOf('{')));
        }

        /// <summary>
        /// bot1 offers first and waits, bot2's offer pairs with it: bot1 deals and moves first.
        /// </summary>
        Form1[] Pair()
        {
            var bot1 = Open("bot1", "secret1");
            // With an empty box the offer returns at once, with the game still WAITING, instead of
            // blocking until bot2 arrives.
            Type(bot1, "txtMaximumWaitTime", "");
            Click(bot1, "btnOfferGame");
            var bot2 = Open("bot2", "secret2");
            // bot2's offer joins bot1's waiting game, which is then switched to RUNNING and dealt.
            Assert.Equal("RUNNING", (string)Click(bot2, "btnOfferGame")["GameState"]["GameStatus"]);
            return new[] { bot1, bot2 };
        }

        JObject Post(string endpoint, object req)
        {
            using (var client = new HttpClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(req));
                // Result blocks the test thread until the response body has been read.
                return JObject.Parse(client.PostAsync(url + endpoint, content).Result.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void GetListOfGameStylesShowsStyleAndBalanceOrInvalidLogin()
        {
            var form = Open("bot1", "secret1");
            var shown = Click(form, "btnGetListOfGameStyles");
            Assert.Equal(10, (int)shown["GameStyles"][0]["GameStyleId"]);
            Assert.Equal(1000, (int)shown["Balance"]);

            Type(form, "txtPwd", "wrong");
            Assert.Equal("INVALID_LOGIN", (string)Click(form, "btnGetListOfGameStyles")["Result"]);
        }

        [Fact]
        public void OfferGameSetsPlayerKeyAndSendsEmptyWaitTimeAsNull()
        {
            var form = Open("bot1", "secret1");
            Type(form, "txtMaximumWaitTime", "100");
            var shown = Click(form, "btnOfferGame");
            // No other bot offers within the 100 ms wait, so the game is still WAITING when the
            // reply comes back.
            Assert.Equal("WAITING", (string)shown["GameState"]["GameStatus"]);
            Assert.False(string.IsNullOrEmpty((string)shown["PlayerKey"]));
            Assert.Equal((string)shown["PlayerKey"], form.Controls["txtPlayerKey"].Text);

            // The same bot is never matched with its own waiting game, so this second offer also
            // opens a new game.
            Type(form, "txtMaximumWaitTime", "");
            shown = Click(form, "btnOfferGame");
            Assert.Contains("\"MaximumWaitTime\": null", form.Controls["txtRequest"].Text);
            Assert.Equal("SUCCESS", (string)shown["Result"]);
        }

        [Fact]
        public void CancelGameOfferReturnsStakeUntilGameStarts()
        {
            var waiting = Open("bot1", "secret1");
            Type(waiting, "txtMaximumWaitTime", "");
            Click(waiting, "btnOfferGame");
            var shown = Click(waiting, "btnCancelGameOffer");
            Assert.Equal("CANCELLED", (string)shown["GameState"]["GameStatus"]);
            // The stake of 100 is taken when the offer is made and given back on cancel, so the
            // balance returns to 1000.
            Assert.Equal(1000, (int)shown["Balance"]);

            var bots = Pair();
            Assert.Equal("GAME_ALREADY_STARTED", (string)Click(bots[0], "btnCancelGameOffer")["Result"]);
        }

        [Fact]
        public void PollForGameStateShowsRunningGameOrInvalidPlayerKey()
        {
            Assert.Equal("INVALID_PLAYER_KEY", (string)Click(Open("bot1", "secret1"), "btnPollForGameState")["Result"]);

            var state = Click(Pair()[0], "btnPollForGameState")["GameState"];
            Assert.Equal("RUNNING", (string)state["GameStatus"]);
            Assert.Equal(2, state["PlayerHand"].Count());
            // The first deal makes bot1 the dealer, so it posts the small blind (1000 - 10 = 990)
            // and bot2 posts the big blind (980).
            Assert.Equal(990, (int)state["PlayerStack"]);
            Assert.Equal(980, (int)state["OpponentStack"]);
            Assert.Equal(10, (int)state["SmallBlind"]);
            Assert.Equal(20, (int)state["BigBlind"]);
        }

        [Fact]
        public void MakeMoveBetsFoldsAndRefusesMoveOutOfTurn()
        {
            var bots = Pair();
            Assert.Equal("NOT_YOUR_MOVE", (string)Click(bots[1], "btnMakeMove")["Result"]);

            Type(bots[0], "txtBetSize", "50");
            var state = Click(bots[0], "btnMakeMove")["GameState"];
            // Worked numbers: the bet is max(50, 20 - 10) = 50, capped at min(990, 20 + 980 - 10)
            // = 990. That leaves bot1 with a stack of 940 and a round bet of 10 + 50 = 60.
            Assert.Equal(940, (int)state["PlayerStack"]);
            Assert.Equal(60, (int)state["PlayerRoundBetTotal"]);
            Assert.Equal(20, (int)state["OpponentRoundBetTotal"]);

            ((CheckBox)bots[1].Controls["chkFold"]).Checked = true;
            state = Click(bots[1], "btnMakeMove")["GameState"];
            Assert.Equal(2, (int)state["DealNumber"]);
            // This state is bot2's view, so the opponent is bot1. The fold gives bot1 60 + 20 =
            // 80, making 1020, and the blind posted for the next deal moves part of that into its
            // round bet. Dealing then passes to bot2.
            Assert.Equal(1020, (int)state["OpponentStack"] + (int)state["OpponentRoundBetTotal"]);
            Assert.True((bool)state["IsDealer"]);
        }

        [Fact]
        public void AutoPlayGameEndsWhenTheOtherBotMakesTheLastMove()
        {
            var form = Open("bot1", "secret1");
            Assert.Equal("INVALID_PLAYER_KEY", (string)Click(form, "btnAutoPlayGame")["Result"]);

            // The other bot offers first, so it deals the first and third deals, and folds whenever it moves.
            string key = (string)Post("OfferGame", new Form1.OfferGameReq { BotId = "bot2", BotPassword = "secret2", GameStyleId = 10 })["PlayerKey"];
            var folder = new Thread(() =>
            {
                for (; ; )
                {
                    // The one-second wait limits each poll, so the loop keeps re-checking until
                    // the game is COMPLETE.
                    var poll = new Form1.PollForGameStateReq { BotId = "bot2", BotPassword = "secret2", PlayerKey = key, MaximumWaitTime = 1000 };
                    var state = Post("PollForGameState", poll)["GameState"];
                    if ((string)state["GameStatus"] == "COMPLETE")
                        return;
                    if ((bool)state["IsMover"])
                        Post("MakeMove", new Form1.MakeMoveReq { BotId = "bot2", BotPassword = "secret2", PlayerKey = key, Move = new Form1.MoveType { Fold = true } });
                }
            }) { IsBackground = true };
            folder.Start();

            Type(form, "txtThinkingTime", "0");
            Click(form, "btnOfferGame");
            Assert.Equal("COMPLETE", (string)Click(form, "btnAutoPlayGame")["GameState"]["GameStatus"]);
            // The thread must have seen COMPLETE and exited within ten seconds.
            Assert.True(folder.Join(10000));

            server.Stop();
            // Once the server is stopped, the request fails and the form puts the error message in
            // the Result field instead of a server reply.
            Assert.StartsWith("One or more errors occurred", (string)Click(form, "btnAutoPlayGame")["Result"]);
        }
    }
}
