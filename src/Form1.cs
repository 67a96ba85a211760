/*
 * Drives a remote poker game API from a WinForms window. Each button handler copies text-box
 * values into a request object, and MakeAPICall posts it as JSON to the URL box plus an endpoint
 * name. The handler then deserializes the reply into the matching response class and appends it,
 * re-indented, to the response box. MakeAPICall owns both display boxes: it writes the request,
 * clears the response and then writes the HTTP status and elapsed time, so handlers append rather
 * than overwrite. PollForGameState and MakeMove return their parsed replies so the auto-play loop
 * can reuse them. The player key from OfferGame lives only in its text box and is read back by the
 * cancel, poll, move and auto-play calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuickPokerAPIDemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Used only by the auto-play loop for its random fold and bet choices; one instance lives
        /// as long as the form.
        /// </summary>
        Random r = new Random();

        public class OfferGameReq
        {
            public string BotId { get; set; }
            public string BotPassword { get; set; }
            /// <summary>
            /// Typed object so that it stays null when the wait-time box is empty and goes out as
            /// JSON null, unlike the int field of the poll request, which sends 0 in that case.
            /// </summary>
            public object MaximumWaitTime { get; set; }
            public int GameStyleId { get; set; }
            /// <summary>
            /// The offer handler sets both of these to null, so they are sent as JSON nulls.
            /// </summary>
            public bool? DontPlayAgainstSameUser { get; set; }
            public bool? DontPlayAgainstSameBot { get; set; }
            public object OpponentId { get; set; }
        }

        /// <summary>
        /// Snapshot carried inside most replies. The auto-play loop reads only IsMover and
        /// GameStatus from it. It is null when MakeAPICall caught an exception, because that reply
        /// holds only Result.
        /// </summary>
        public class GameState
        {
            public string GameStatus { get; set; }
            public int BigBlind { get; set; }
            public List<object> BoardCards { get; set; }
            public int DealCount { get; set; }
            public int DealNumber { get; set; }
            public int GameId { get; set; }
            public bool IsDealer { get; set; }
            public bool IsMover { get; set; }
            public bool MandatoryResponse { get; set; }
            public List<string> OpponentHand { get; set; }
            public int OpponentRoundBetTotal { get; set; }
            public int OpponentStack { get; set; }
            public List<string> PlayerHand { get; set; }
            public int PlayerRoundBetTotal { get; set; }
            public int PlayerStack { get; set; }
            public int PotAfterPreviousRound { get; set; }
            public string ResponseDeadline { get; set; }
            public int Round { get; set; }
            public int SmallBlind { get; set; }
            public string OpponentId { get; set; }
        }

        public class OfferGameRes
        {
            public string Result { get; set; }
            public GameState GameState { get; set; }
            public string PlayerKey { get; set; }
            public int Balance { get; set; }
        }

        public class CancelGameOfferReq
        {
            public string BotId { get; set; }
            public string BotPassword { get; set; }
            public string PlayerKey { get; set; }
        }

        public class CancelGameOfferRes
        {
            public string Result { get; set; }
            public GameState GameState { get; set; }
            public int Balance { get; set; }
        }

        public class PollForGameStateReq
        {
            public string BotId { get; set; }
            public string BotPassword { get; set; }
            public int MaximumWaitTime { get; set; }
            public string PlayerKey { get; set; }
        }

        public class PollForGameStateRes
        {
            public string Result { get; set; }
            public GameState GameState { get; set; }
        }

        public class MakeMoveReq
        {
            public string BotId { get; set; }
            public string BotPassword { get; set; }
            public string PlayerKey { get; set; }
            /// <summary>
            /// Nested object, so the move serializes as a Move object holding Fold and BetSize.
            /// </summary>
            public MoveType Move { get; set; }
        }

        public class MoveType
        {
            public bool Fold { get; set; }
            public int BetSize { get; set; }
        }
        public class MakeMoveRes
        {
            public string Result { get; set; }
            public GameState GameState { get; set; }
        }

        public class GetListOfGameStylesReq
        {
            public string BotId { get; set; }
            public string BotPassword { get; set; }
            public int GameTypeId { get; set; }
        }

        public class GameStyle
        {
            public int GameStyleId { get; set; }
            public int GameType { get; set; }
            public int Stake { get; set; }
            public int Prize { get; set; }
            public int MoveTime { get; set; }
            public int Parameter1 { get; set; }
            public int Parameter2 { get; set; }
            public int Playing { get; set; }
            public int Waiting { get; set; }
        }

        public class GetListOfGameStylesRes
        {
            public string Result { get; set; }
            public List<GameStyle> GameStyles { get; set; }
            public int Balance { get; set; }
        }



        public Form1()
        {
            InitializeComponent();
        }

        private void btnOfferGame_Click(object sender, EventArgs e)
        {
            OfferGameReq req = new OfferGameReq();
            req.BotId = txtId.Text;
            req.BotPassword = txtPwd.Text;
            // The style box must hold an integer; otherwise Convert.ToInt32 throws here, before
            // any request is sent.
            req.GameStyleId = Convert.ToInt32( txtStyle.Text );
            req.DontPlayAgainstSameBot = null;
            req.DontPlayAgainstSameUser = null;
            // An empty box leaves MaximumWaitTime null instead of failing to parse.
            if( txtMaximumWaitTime.Text != "" )
                req.MaximumWaitTime = Convert.ToInt32(txtMaximumWaitTime.Text);

            // The endpoint name is appended with no separator, so the URL box must end in a slash,
            // as its default does.
            string jsonRet = MakeAPICall(txtURL.Text + "OfferGame", req);
            // On any exception MakeAPICall returns JSON whose Result is the exception message.
            OfferGameRes myDeserializedClass = JsonConvert.DeserializeObject<OfferGameRes>(jsonRet);

            string json = JsonConvert.SerializeObject(myDeserializedClass, Formatting.Indented);
            // Appended, because MakeAPICall has already cleared this box and written the status
            // and elapsed time.
            txtResponse.Text += json;

            // If the call failed, the reply has no PlayerKey and the box is emptied.
            txtPlayerKey.Text = myDeserializedClass.PlayerKey;

            return;
        }

        private void btnCancelGameOffer_Click(object sender, EventArgs e)
        {
            CancelGameOfferReq req = new CancelGameOfferReq();
            req.BotId = txtId.Text;
            req.BotPassword = txtPwd.Text;
            // Whatever the key box holds is sent, including its placeholder text if no offer has
            // been made.
            req.PlayerKey = txtPlayerKey.Text;
            string jsonRet = MakeAPICall(txtURL.Text + "CancelGameOffer", req);
            CancelGameOfferRes myDeserializedClass = JsonConvert.DeserializeObject<CancelGameOfferRes>(jsonRet);

            string json = JsonConvert.SerializeObject(myDeserializedClass, Formatting.Indented);
            txtResponse.Text += json;
        }

        private void btnPollForGameState_Click(object sender, EventArgs e)
        {
            PollForGameState(txtId.Text, txtPwd.Text, txtPlayerKey.Text);
        }

        /// <summary>
        /// Shared by the poll button and the auto-play loop; it returns the parsed reply so callers
        /// can check Result and GameState.
        /// </summary>
        PollForGameStateRes PollForGameState(string id, string pwd, string key)
        {
            PollForGameStateReq req = new PollForGameStateReq();
            req.BotId = id;
            req.BotPassword = pwd;

            // With the box empty, MaximumWaitTime keeps its int default and 0 is sent.
            if (txtMaximumWaitTime.Text != "")
                req.MaximumWaitTime = Convert.ToInt32(txtMaximumWaitTime.Text);

            req.PlayerKey = key;

            if (txtMaximumWaitTime.Text != "")
                req.MaximumWaitTime = Convert.ToInt32(txtMaximumWaitTime.Text);

            var jsonRet = MakeAPICall(txtURL.Text + "PollforGameState", req);
            PollForGameStateRes myDeserializedClass = JsonConvert.DeserializeObject<PollForGameStateRes>(jsonRet);

            string json = JsonConvert.SerializeObject(myDeserializedClass, Formatting.Indented);
            txtResponse.Text += json;
            // Lets the window repaint the appended text while the auto-play loop keeps the UI
            // thread busy.
            Application.DoEvents();
            return myDeserializedClass;
        }

        private void btnMakeMove_Click(object sender, EventArgs e)
        {
            // The bet-size box must parse as an integer even when Fold is checked, since it is
            // converted before the call.
            MakeMove(txtId.Text, txtPwd.Text, txtPlayerKey.Text, chkFold.Checked, Convert.ToInt32(txtBetSize.Text));

        }

        MakeMoveRes MakeMove(string id, string pwd, string key, bool fold, int betsize)
        {
            MakeMoveReq req = new MakeMoveReq();
            req.BotId = id;
            req.BotPassword = pwd;
            req.PlayerKey = key;
            req.Move = new MoveType();
            req.Move.Fold = fold;
            req.Move.BetSize = betsize;

            string jsonRet = MakeAPICall(txtURL.Text + "MakeMove", req);
            MakeMoveRes myDeserializedClass = JsonConvert.DeserializeObject<MakeMoveRes>(jsonRet);

            string json = JsonConvert.SerializeObject(myDeserializedClass, Formatting.Indented);
            txtResponse.Text += json;
            Application.DoEvents();
            return myDeserializedClass;

        }

        private void btnGetListOfGameStyles_Click(object sender, EventArgs e)
        {
            GetListOfGameStylesReq req = new GetListOfGameStylesReq();
            req.BotId = txtId.Text;
            req.BotPassword = txtPwd.Text;
            req.GameTypeId = 3;

            string jsonRet = MakeAPICall(txtURL.Text + "GetListOfGameStyles", req);
            GetListOfGameStylesRes myDeserializedClass = JsonConvert.DeserializeObject<GetListOfGameStylesRes>(jsonRet);

            string json = JsonConvert.SerializeObject(myDeserializedClass, Formatting.Indented);
            txtResponse.Text += json;

            return;
        }

        /// <summary>
        /// Runs entirely on the UI thread. The loop ends when a Result is not SUCCESS, or when the
        /// game is over: the state after our own move is not RUNNING, or a poll shows it neither
        /// RUNNING nor WAITING.
        /// </summary>
        private void btnAutoPlayGame_Click(object sender, EventArgs e)
        {
            // The first poll decides whether to start at all. A failed call leaves before
            // GameState, which would be null, is read.
            PollForGameStateRes pollret = PollForGameState(txtId.Text, txtPwd.Text, txtPlayerKey.Text);
            string result = pollret.Result;
            if (result != "SUCCESS")
                return;

            GameState gs = pollret.GameState;
            for (; ; )
            {
                if (gs.IsMover)
                {

                    // Thinking time is in milliseconds and blocks the UI thread, so the window
                    // does not repaint during the pause.
                    Thread.Sleep(Convert.ToInt32(txtThinkingTime.Text));

                    //Automatic response
                    bool fold = r.Next(0, 10) == 0;
                    // Next(0, 10) is 0 in one case of ten, so about one move in ten folds. Next(1,
                    // 11) yields 1 to 10, which gives bets from 20 to 200 in steps of 20; a draw
                    // of 3 bets 60.
                    int betsize = r.Next(1, 11) * 20;
                    var mm = MakeMove(txtId.Text, txtPwd.Text, txtPlayerKey.Text, fold, betsize);
                    result = mm.Result;
                    if (result != "SUCCESS")
                        break;

                    // After our own move the game must still be RUNNING to continue; WAITING is
                    // accepted only on the poll branch.
                    gs = mm.GameState;
                    if (gs.GameStatus != "RUNNING")
                        break;       //GAME OVER

                }
                else
                {
                    //No need to sleep. Poll will do it for us

                    pollret = PollForGameState(txtId.Text, txtPwd.Text, txtPlayerKey.Text);
                    result = pollret.Result;
                    if( result != "SUCCESS" )
                        break;

                    gs = pollret.GameState;
                    // WAITING counts as still in play, so the loop keeps polling until the status
                    // changes.
                    if (gs.GameStatus != "RUNNING" && gs.GameStatus != "WAITING")
                        break;       //GAME OVER

                }



            } //loop


        }


        /// <summary>
        /// Synchronous POST behind every handler. It fills the request box, clears the response box
        /// and then writes the HTTP status and elapsed milliseconds into it. It returns the raw
        /// body, or a one-field JSON object when anything throws.
        /// </summary>
        private string MakeAPICall(string url, object req)
        {
            txtRequest.Text = url + " " + JsonConvert.SerializeObject(req, Formatting.Indented);
            txtResponse.Text = "";
            // Repaints the request box and the cleared response box before the blocking call
            // below.
            Application.DoEvents();

            HttpClient httpClient = new HttpClient();
            try
            {
                string jsonContent = JsonConvert.SerializeObject(req);
                StringContent content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // .Result waits on the UI thread, so the stopwatch spans the whole round trip. A
                // non-success status does not throw here; its body is returned like any other.
                HttpResponseMessage message = httpClient.PostAsync(new Uri(url), content).Result;

                stopWatch.Stop();

                // Read and display the results.
                txtResponse.Text = ("HttpStatusCode: " + message.StatusCode.ToString() + "\r\nElapsed time: " +
                    stopWatch.ElapsedMilliseconds + "ms" + "\r\n");

                return message.Content.ReadAsStringAsync().Result;

            }
            catch (Exception ex)
            {
                // On this path the status lines were never written, so the response box shows only
                // the JSON the caller appends.
                return JsonConvert.SerializeObject(new { Result = ex.Message });
            }
            finally
            {
                // Runs after either return, so each call creates and disposes its own client.
                httpClient.Dispose();
            }
        }

    }
}
