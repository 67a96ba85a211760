// PokerServer: a plain stand-in for the poker game server that QuickPokerAPIDemo posts to.
// It is not the real game server. It keeps accounts, offers and heads-up games in memory and
// plays them by plain rules: the showdown goes to the higher hole card. It speaks the program's
// own wire format through the program's request and response classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuickPokerAPIDemo;

namespace PokerServer
{
    public class Server
    {
        const string Ranks = "23456789TJQKA";
        const int SmallBlind = 10;
        const int BigBlind = 20;

        class Account
        {
            public string Password;
            public int Balance = 1000;
        }

        class Seat
        {
            public string BotId;
            public Game Game;
            public int Stack;
            public int RoundBet;
            public bool Moved;
            public List<string> Hand = new List<string>();
        }

        class Game
        {
            public int Id;
            public Form1.GameStyle Style;
            public string Status = "WAITING";
            public List<Seat> Seats = new List<Seat>();
            public int Dealer = 1;
            public int Mover;
            public int DealNumber;
            public int Round;
            public int Pot;
            public bool ShowedDown;
            public DateTime MoveStart;
            public Queue<string> Deck;
            public List<string> Board = new List<string>();
        }

        readonly object sync = new object();
        readonly Random random = new Random();
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Dictionary<string, Seat> seats = new Dictionary<string, Seat>();
        readonly List<Game> games = new List<Game>();
        readonly Dictionary<string, Func<Account, JObject, object>> endpoints;

        /// <summary>
        /// prefix is the HttpListener prefix (ending in a slash); each account is "id:password".
        /// </summary>
        public Server(string prefix, params string[] idPasswords)
        {
            listener.Prefixes.Add(prefix);
            foreach (string idPassword in idPasswords)
            {
                int colon = idPassword.IndexOf(':');
                accounts[idPassword.Substring(0, colon)] = new Account { Password = idPassword.Substring(colon + 1) };
            }
            endpoints = new Dictionary<string, Func<Account, JObject, object>>(StringComparer.OrdinalIgnoreCase)
            {
                { "GetListOfGameStyles", GetListOfGameStyles },
                { "OfferGame", OfferGame },
                { "CancelGameOffer", CancelGameOffer },
                { "PollForGameState", PollForGameState },
                { "MakeMove", MakeMove },
            };
        }

        static void Main(string[] args)
        {
            new Server(args[0], args.Skip(1).ToArray()).Start();
            Console.WriteLine("PokerServer stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    new Thread(() => Serve(context)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string endpoint = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
            Func<Account, JObject, object> handler;
            object res = null;
            if (endpoints.TryGetValue(endpoint, out handler))
            {
                JObject req = JObject.Parse(body);
                lock (sync)
                {
                    Account account;
                    if (accounts.TryGetValue((string)req["BotId"] ?? "", out account) && account.Password == (string)req["BotPassword"])
                        res = handler(account, req);
                    else
                        res = new { Result = "INVALID_LOGIN" };
                }
            }
            context.Response.StatusCode = res == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(res == null ? "" : JsonConvert.SerializeObject(res));
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static IEnumerable<Form1.GameStyle> Styles()
        {
            yield return NewStyle(10, 3);
            yield return NewStyle(20, 1);
        }

        static Form1.GameStyle NewStyle(int id, int type)
        {
            return new Form1.GameStyle { GameStyleId = id, GameType = type, Stake = 100, Prize = 190, MoveTime = 10000, Parameter1 = 1000, Parameter2 = 3 };
        }

        object GetListOfGameStyles(Account account, JObject json)
        {
            var req = json.ToObject<Form1.GetListOfGameStylesReq>();
            var res = new Form1.GetListOfGameStylesRes { Result = "SUCCESS", Balance = account.Balance, GameStyles = new List<Form1.GameStyle>() };
            foreach (var style in Styles().Where(s => s.GameType == req.GameTypeId))
            {
                var ofStyle = games.Where(g => g.Style.GameStyleId == style.GameStyleId);
                style.Playing = ofStyle.Count(g => g.Status == "RUNNING") * 2;
                style.Waiting = ofStyle.Count(g => g.Status == "WAITING");
                res.GameStyles.Add(style);
            }
            return res;
        }

        object OfferGame(Account account, JObject json)
        {
            var req = json.ToObject<Form1.OfferGameReq>();
            var style = Styles().FirstOrDefault(s => s.GameStyleId == req.GameStyleId);
            if (style == null)
                return new Form1.OfferGameRes { Result = "INVALID_GAME_STYLE", Balance = account.Balance };
            if (account.Balance < style.Stake)
                return new Form1.OfferGameRes { Result = "INSUFFICIENT_BALANCE", Balance = account.Balance };

            account.Balance -= style.Stake;
            string key = Guid.NewGuid().ToString();
            var seat = new Seat { BotId = req.BotId, Stack = style.Parameter1 };
            seats[key] = seat;
            seat.Game = games.FirstOrDefault(g => g.Status == "WAITING" && g.Style.GameStyleId == style.GameStyleId && g.Seats[0].BotId != req.BotId);
            if (seat.Game == null)
            {
                seat.Game = new Game { Id = games.Count + 1, Style = style };
                games.Add(seat.Game);
            }
            seat.Game.Seats.Add(seat);
            if (seat.Game.Seats.Count == 2)
            {
                seat.Game.Status = "RUNNING";
                NewDeal(seat.Game);
            }
            Monitor.PulseAll(sync);
            WaitWhile(() => seat.Game.Status == "WAITING", req.MaximumWaitTime == null ? 0 : Convert.ToInt32(req.MaximumWaitTime));
            return new Form1.OfferGameRes { Result = "SUCCESS", PlayerKey = key, Balance = account.Balance, GameState = View(seat) };
        }

        object CancelGameOffer(Account account, JObject json)
        {
            var req = json.ToObject<Form1.CancelGameOfferReq>();
            var seat = Find(req.PlayerKey, req.BotId);
            if (seat == null)
                return new Form1.CancelGameOfferRes { Result = "INVALID_PLAYER_KEY", Balance = account.Balance };
            string result = "SUCCESS";
            if (seat.Game.Status == "WAITING")
            {
                seat.Game.Status = "CANCELLED";
                account.Balance += seat.Game.Style.Stake;
                Monitor.PulseAll(sync);
            }
            else if (seat.Game.Status != "CANCELLED")
                result = "GAME_ALREADY_STARTED";
            return new Form1.CancelGameOfferRes { Result = result, Balance = account.Balance, GameState = View(seat) };
        }

        object PollForGameState(Account account, JObject json)
        {
            var req = json.ToObject<Form1.PollForGameStateReq>();
            var seat = Find(req.PlayerKey, req.BotId);
            if (seat == null)
                return new Form1.PollForGameStateRes { Result = "INVALID_PLAYER_KEY" };
            Game game = seat.Game;
            WaitWhile(() => game.Status == "WAITING" || game.Status == "RUNNING" && !IsMover(seat), req.MaximumWaitTime);
            return new Form1.PollForGameStateRes { Result = "SUCCESS", GameState = View(seat) };
        }

        object MakeMove(Account account, JObject json)
        {
            var req = json.ToObject<Form1.MakeMoveReq>();
            var seat = Find(req.PlayerKey, req.BotId);
            if (seat == null)
                return new Form1.MakeMoveRes { Result = "INVALID_PLAYER_KEY" };
            Game game = seat.Game;
            if (!IsMover(seat))
                return new Form1.MakeMoveRes { Result = "NOT_YOUR_MOVE", GameState = View(seat) };

            Seat other = game.Seats[1 - game.Mover];
            if (req.Move.Fold)
            {
                other.Stack += game.Pot + seat.RoundBet + other.RoundBet;
                EndDeal(game);
            }
            else
            {
                // The chips added: at least a call, at most the stack and what the other bot can match.
                int bet = Math.Max(req.Move.BetSize, other.RoundBet - seat.RoundBet);
                bet = Math.Max(0, Math.Min(bet, Math.Min(seat.Stack, other.RoundBet + other.Stack - seat.RoundBet)));
                seat.Stack -= bet;
                seat.RoundBet += bet;
                seat.Moved = true;
                Seat lower = seat.RoundBet < other.RoundBet ? seat : other;
                if (other.Moved && (seat.RoundBet == other.RoundBet || lower.Stack == 0))
                    EndRound(game);
                else
                    SetMover(game, 1 - game.Mover);
            }
            Monitor.PulseAll(sync);
            return new Form1.MakeMoveRes { Result = "SUCCESS", GameState = View(seat) };
        }

        Seat Find(string key, string botId)
        {
            Seat seat;
            return seats.TryGetValue(key ?? "", out seat) && seat.BotId == botId ? seat : null;
        }

        /// <summary>
        /// Waits on the lock, at most ms milliseconds, while the condition holds.
        /// </summary>
        void WaitWhile(Func<bool> condition, int ms)
        {
            DateTime until = DateTime.UtcNow.AddMilliseconds(ms);
            while (condition())
            {
                TimeSpan left = until - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    break;
                Monitor.Wait(sync, left);
            }
        }

        static bool IsMover(Seat seat)
        {
            return seat.Game.Status == "RUNNING" && seat.Game.Seats[seat.Game.Mover] == seat;
        }

        static void SetMover(Game game, int mover)
        {
            game.Mover = mover;
            game.MoveStart = DateTime.UtcNow;
        }

        void NewDeal(Game game)
        {
            game.DealNumber++;
            game.Round = 0;
            game.Dealer = 1 - game.Dealer;
            game.ShowedDown = false;
            game.Board.Clear();
            game.Deck = new Queue<string>(Ranks.SelectMany(rank => "cdhs".Select(suit => rank.ToString() + suit)).OrderBy(card => random.Next()));
            foreach (Seat seat in game.Seats)
            {
                seat.Hand = new List<string> { game.Deck.Dequeue(), game.Deck.Dequeue() };
                seat.Moved = false;
            }
            PostBlind(game.Seats[game.Dealer], SmallBlind);
            PostBlind(game.Seats[1 - game.Dealer], BigBlind);
            SetMover(game, game.Dealer);
        }

        static void PostBlind(Seat seat, int blind)
        {
            seat.RoundBet = Math.Min(blind, seat.Stack);
            seat.Stack -= seat.RoundBet;
        }

        void EndRound(Game game)
        {
            // The part of a bet that the other bot could not match goes back.
            int matched = game.Seats.Min(s => s.RoundBet);
            foreach (Seat seat in game.Seats)
            {
                seat.Stack += seat.RoundBet - matched;
                seat.RoundBet = 0;
                seat.Moved = false;
            }
            game.Pot += 2 * matched;
            if (game.Round == 3 || game.Seats.Any(s => s.Stack == 0))
            {
                Showdown(game);
                return;
            }
            game.Round++;
            while (game.Board.Count < game.Round + 2)
                game.Board.Add(game.Deck.Dequeue());
            SetMover(game, 1 - game.Dealer);
        }

        void Showdown(Game game)
        {
            while (game.Board.Count < 5)
                game.Board.Add(game.Deck.Dequeue());
            int[] high = game.Seats.Select(s => s.Hand.Max(card => Ranks.IndexOf(card[0]))).ToArray();
            for (int i = 0; i < 2; i++)
                if (high[i] >= high[1 - i])
                    game.Seats[i].Stack += high[i] > high[1 - i] ? game.Pot : game.Pot / 2;
            game.ShowedDown = true;
            EndDeal(game);
        }

        void EndDeal(Game game)
        {
            game.Pot = 0;
            foreach (Seat seat in game.Seats)
                seat.RoundBet = 0;
            if (game.DealNumber < game.Style.Parameter2 && game.Seats.All(s => s.Stack > 0))
            {
                NewDeal(game);
                return;
            }
            game.Status = "COMPLETE";
            for (int i = 0; i < 2; i++)
            {
                int lead = game.Seats[i].Stack - game.Seats[1 - i].Stack;
                accounts[game.Seats[i].BotId].Balance += lead == 0 ? game.Style.Stake : lead > 0 ? game.Style.Prize : 0;
            }
        }

        Form1.GameState View(Seat seat)
        {
            Game game = seat.Game;
            Seat other = game.Seats.FirstOrDefault(s => s != seat);
            bool mover = IsMover(seat);
            return new Form1.GameState
            {
                GameId = game.Id,
                GameStatus = game.Status,
                OpponentId = other == null ? null : other.BotId,
                SmallBlind = SmallBlind,
                BigBlind = BigBlind,
                DealCount = game.Style.Parameter2,
                DealNumber = game.DealNumber,
                Round = game.Round,
                BoardCards = game.Board.Cast<object>().ToList(),
                PlayerHand = seat.Hand.ToList(),
                OpponentHand = game.Status == "COMPLETE" && game.ShowedDown ? other.Hand.ToList() : new List<string>(),
                PlayerStack = seat.Stack,
                OpponentStack = other == null ? 0 : other.Stack,
                PlayerRoundBetTotal = seat.RoundBet,
                OpponentRoundBetTotal = other == null ? 0 : other.RoundBet,
                PotAfterPreviousRound = game.Pot,
                IsDealer = game.Seats.IndexOf(seat) == game.Dealer,
                IsMover = mover,
                MandatoryResponse = mover,
                ResponseDeadline = mover ? game.MoveStart.AddMilliseconds(game.Style.MoveTime).ToString("o") : null,
            };
        }
    }
}
